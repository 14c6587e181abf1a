/*
 * Serves the circulars and decisions screens over HTTP: a quick search, a notification list, a
 * list filtered by an optional type code, marking one item as read, and the list of types. Each
 * action calls an app service synchronously, wraps its result in GetOk, and on any exception
 * awaits GetProblem, which is the only awaited work in these async methods. Actions that depend on
 * the caller pass the base controller's ActionBy value to the service.
 */
using BLL.Workflow._IAppServices.General;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class CircularsDecisionController : DALTATOControllerBaseController
    {
        private readonly ICircularsDecisionAppService _appService;
        private readonly ICircularsDecisionTypeAppService _appServiceType;

        public CircularsDecisionController(ICircularsDecisionAppService appService, ICircularsDecisionTypeAppService appServiceType, IConfiguration configuration,
                                       IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
            _appServiceType = appServiceType;
        }

        /// <summary>
        /// Only this action carries a DALTATOPermissionAction filter; the other actions in this
        /// controller have no filter attribute.
        /// </summary>
        [DALTATOPermissionAction(1431)]
        [HttpPost]
        [Route(nameof(GetCircularsDecisionSearch))]
        public async Task<IActionResult> GetCircularsDecisionSearch(QuickSearchDto search)
        {
            try
            {
                var result = _appService.GetAllSearch(search);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(GetCircularsDecisionNotifications))]
        public async Task<IActionResult> GetCircularsDecisionNotifications()
        {
            try
            {
                // Takes no input from the request; ActionBy is the only value handed to the
                // service.
                var result = _appService.GetCircularsDecisionNotifications(ActionBy);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(GetCircularsDecision))]
        public async Task<IActionResult> GetCircularsDecision(int? circularsDecisionTypeCode)
        {
            try
            {
                // A missing circularsDecisionTypeCode query value binds to null and is handed to
                // the service as is.
                var result = _appService.GetCircularsDecision(ActionBy, circularsDecisionTypeCode);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(MarkIsRead))]
        public async Task<IActionResult> MarkIsRead(int circularsDecisionCode)
        {
            try
            {
                _appService.MarkIsRead(ActionBy,circularsDecisionCode);
                // MarkIsRead returns nothing, so the reply carries the HttpStatusCode.OK value
                // through GetOk.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// The route is the literal GetCircularsDecisionTypes, not the method name, so renaming the
        /// method leaves the URL unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetCircularsDecisionTypes")]
        public async Task<IActionResult> GetCircularsDecisionTypeSearch()
        {
            try
            {
                var result = _appServiceType.GetAll();
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
