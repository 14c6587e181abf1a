/*
 * Returns the list of request types through one GET action. The action calls the injected service
 * synchronously and wraps the result with GetOk, or with GetProblem when an exception is caught.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Models.Workflow;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Lists request types. This action has no DALTATOAuthorizationAction attribute, unlike the
    /// request endpoints.
    /// </summary>
    public class RequestTypeController : WorkflowBaseController
    {

        /// <summary>
        /// Set once in the constructor. No LogData or SendMailData is assigned because the only
        /// action reads.
        /// </summary>
        private readonly IRequestTypeAppService _appService;

        public RequestTypeController(IRequestTypeAppService appService, IConfiguration configuration,IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// The route segment is GetRequestTypeList while the method is GetRequestTypes, so clients
        /// must call the route name.
        /// </summary>
        [HttpGet]
        [Route("GetRequestTypeList")]
        public async Task<IActionResult> GetRequestTypes()
        {
            try
            {
                // Called without await, and its result is passed straight to GetOk.
                var outputDto = _appService.GetRequestTypes();
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
