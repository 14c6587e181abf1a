/*
 * Serves finger print requests to the mobile client: search, details, read, create, update, delete
 * and cancel. Each action hands its work to the injected request app service, wraps the result
 * with GetOk, and turns any exception into a response through GetProblem. Actions that change data
 * first set the service's LogData and SendMailData through HeaderData, using values from the base
 * controller. These two properties sit on the shared service instance, so they are assigned before
 * the save, remove or cancel call that follows.
 */
using System;
using System.Net;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;

namespace API.MobileWorkflow.Controllers
{
	[ApiController]
	public class FingerPrintRequestController : WorkflowBaseController
    {
        /// <summary>
        /// This single app service carries out every action, and its LogData and SendMailData are
        /// assigned again before each write.
        /// </summary>
        private readonly IFingerPrintRequestAppService _appService;

        public FingerPrintRequestController(
          IFingerPrintRequestAppService appService,
          IConfiguration configuration,
          IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        /// <summary>
        /// This parameterless GET always answers with the constant 1, has no authorization
        /// attribute and calls no service.
        /// </summary>
        [HttpGet]
        public IActionResult GetFingerPrintRequest() => GetOk(1);

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchFingerPrintRequest")]
        public async System.Threading.Tasks.Task<IActionResult> SearchFingerPrintRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                // Any user id sent in the body is overwritten with the caller's ActionBy, so the
                // search always runs for the signed-in user and not for one the client names.
                search.SrchUserId = ActionBy;
                // GetAll is called without await, and its result goes straight to GetOk.
                var pagingResult = _appService.GetAll(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the service, becomes the response built by
                // GetProblem instead of leaving the action.
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async System.Threading.Tasks.Task<IActionResult> GetDetails(long id)
        {
            try
            {
                var result = await _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Get(long id)
        {
            try
            {
                FingerPrintRequestDto model = await _appService.GetById(id);
                return GetOk(model);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Put(long id, FingerPrintRequestDto value)
        {
            // Edit audit fields are stamped with the caller and action time using the Modify fill
            // option. This step runs before the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // The log data combines the client IP, the caller, the fixed code 69,
                // HeaderData.MobileUserName and the auditing switch.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 69, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces any id in the body, so the record saved is the one the URL
                // addresses. The same id is also the second argument to SaveFingerPrintRequest.
                value.FingerPrintRequestId = id;
                // The request is flagged as coming from the mobile client before it is saved.
                value.IsFromMobile = true;
                await _appService.SaveFingerPrintRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async System.Threading.Tasks.Task<IActionResult> Post([FromBody] FingerPrintRequestDto value)
        {
            // A new request gets Create audit fields. The save below passes 0 as the id, where Put
            // passes the route id.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 69, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                await _appService.SaveFingerPrintRequest(value, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Delete(long id)
        {
            try
            {
                // Remove receives the caller's id as well as the record id.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 69, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("CancelRequest")]
        public async System.Threading.Tasks.Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 69, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // CancelRequest is called without await, together with the caller and the action
                // time. OK is returned as soon as the call comes back.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
