/*
 * Serves permission requests to the mobile client in the same shape as the finger print request
 * controller: search, details, read, create, update, delete and cancel, plus a budget check. Each
 * action delegates to the injected permission request app service, answers through GetOk and
 * converts exceptions through GetProblem. Each write first sets the service's LogData, with the
 * fixed code 36, and its SendMailData, then makes the service call. Where a DTO is saved, it is
 * flagged as coming from mobile.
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
    public class PermissionRequestController : WorkflowBaseController
    {
        /// <summary>
        /// This service is shared by all actions, and LogData and SendMailData are set on it before
        /// each write.
        /// </summary>
        private readonly IPermissionRequestAppService _appService;

        public PermissionRequestController(
          IPermissionRequestAppService appService,
          IConfiguration configuration,
          IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This action always replies with the constant 1 and has no authorization attribute.
        /// </summary>
        [HttpGet]
        public IActionResult GetPermissionRequest() => GetOk(1);

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchPermissionRequest")]
        public async System.Threading.Tasks.Task<IActionResult> SearchPermissionRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                // The search is forced to the caller and flagged as mobile before it reaches
                // GetAll, so the body's values for both are ignored.
                search.SrchUserId = ActionBy;
                search.IsMobile = true;
                var pagingResult = await _appService.GetAll(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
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
                // The record is fetched by its route id and returned as the DTO the service
                // builds.
                PermissionRequestDto model = await _appService.GetById(id);
                return GetOk(model);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Put(long id, PermissionRequestDto value)
        {
            // Edit audit fields are stamped with the Modify fill option, outside the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // The log data combines the client IP, the caller, the fixed code 36,
                // HeaderData.MobileUserName and the auditing switch.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 36, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overrides the body's id and is passed again as the second argument
                // to SavePermissionRequest.
                value.PermissionRequestId = id;
                value.IsFromMobile = true;
                await _appService.SavePermissionRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async System.Threading.Tasks.Task<IActionResult> Post([FromBody] PermissionRequestDto value)
        {
            // A new request gets Create audit fields. The save passes 0 where Put passes the route
            // id.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 36, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The mobile flag is set on the DTO itself, so the service sees it with the rest
                // of the saved data.
                value.IsFromMobile = true;
                await _appService.SavePermissionRequest(value, 0);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 36, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives the caller's id together with the record id.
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 36, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // CancelRequest is called without await, with the caller and action time. OK is
                // returned once the call comes back.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// This action has no authorization attribute. It stamps no audit fields, sets no log data
        /// and saves nothing.
        /// </summary>
        [HttpPost, Route("PermissionRequestIsOverloadBudget")]
        public async System.Threading.Tasks.Task<IActionResult> PermissionRequestIsOverloadBudget([FromBody] PermissionRequestDto value)
        {
            try
            {
                // The check's boolean result is returned to the client as is.
                bool result = _appService.CheckPermissionRequestIsOverloadBudget(value);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
