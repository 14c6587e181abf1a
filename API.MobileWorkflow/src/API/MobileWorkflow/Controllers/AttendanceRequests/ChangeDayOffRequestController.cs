/*
 * Exposes HTTP endpoints for a mobile client to search, read, create, edit, delete and cancel
 * day-off change requests, each delegating to the injected IChangeDayOffRequestAppService. Every
 * action except the plain GET is marked with DALTATOAuthorizationAction. Each action wraps its
 * service call in try/catch, so an exception raised there is turned into a response by the base
 * class GetProblem. Before calling the service, write actions fill its LogData and SendMailData
 * properties from values held by the base controller. The two save actions also stamp audit fields
 * and mark the DTO as coming from mobile.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers.AttendanceRequests
{

    /// <summary>
    /// Mobile endpoints for day-off change requests. Exceptions go through GetProblem.
    /// </summary>
    public class ChangeDayOffRequestController : WorkflowBaseController
    {
        /// <summary>
        /// A single injected service backs every action, and write actions also assign its LogData
        /// and SendMailData properties before using it.
        /// </summary>
        private readonly IChangeDayOffRequestAppService _appService;
        public ChangeDayOffRequestController(IChangeDayOffRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This action has no authorization attribute and does not touch the service; it answers
        /// with the constant 1.
        /// </summary>
        [HttpGet]
        public IActionResult GetChangeDayOffRequest()
        {
            return GetOk(1);
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchChangeDayOffRequest")]
        public async Task<IActionResult> SearchChangeDayOffRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The caller's search filter is overwritten with the current ActionBy user, so any
                // SrchUserId sent in the body is ignored.
                search.SrchUserId = ActionBy;
                // GetAll is called synchronously; the only await in this method is on GetProblem
                // in the catch block.
                PagingResult<ChangeDayOffRequestGridDto> data = _appService.GetAll(search);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                ChangeDayoffRequestDto data = _appService.GetDetails(id);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                var data = _appService.GetById(id);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, ChangeDayoffRequestDto value)
        {
            // Edit audit fields use the Modify fill option, fed by the current ActionBy and
            // ActionDate, and are stamped before the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // The constant 173 is passed in every write action of this controller. LogData and
                // SendMailData reach the service as properties rather than arguments, so they are
                // set before the save call.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 173, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id replaces any ChangeDayoffRequestId in the body, so the saved
                // request is the one named in the URL.
                value.ChangeDayoffRequestId = id;
                value.IsFromMobile = true;
                // Put calls the same save method as Post; here it passes the route id, while Post
                // passes 0.
                _appService.SaveChangeDayOffRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] ChangeDayoffRequestDto value)
        {
            // Create audit fields come from the factory with its default fill option, in contrast
            // to the Modify option used in Put.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 173, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // The id argument here is 0 rather than a route id, and unlike Put the body's
                // ChangeDayoffRequestId is left as sent.
                _appService.SaveChangeDayOffRequest(value, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 173, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove is awaited, so OK is returned only after it finishes without throwing.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// Cancellation reads the id from the query string and hands the service both the current
        /// user and the current time, whereas Delete passes only the user.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 173, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }


    }
}
