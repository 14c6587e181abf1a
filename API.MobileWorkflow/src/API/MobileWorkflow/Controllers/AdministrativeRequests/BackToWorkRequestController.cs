/*
 * Exposes the back-to-work request workflow to the mobile client as HTTP endpoints for searching,
 * reading, creating, updating and deleting requests. Each action calls the injected back-to-work
 * app service, passes the result to the base controller's GetOk, and turns any exception into a
 * GetProblem response. Write actions first set LogData and SendMailData on the app service from
 * header-derived values: IP address, acting user, auditing flag and mail flags. That assignment
 * must come before the save or remove call, which runs with whatever values the service instance
 * holds. Both save paths mark the request as coming from mobile.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System.Net;
using System.Threading.Tasks;
using static Models.Workflow.CreateModifyDto;

namespace API.MobileWorkflow.Controllers.AdministrativeRequests
{
    public class BackToWorkRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Holds the business logic for every action. Each write request sets LogData and
        /// SendMailData on this instance, so those values live on the service rather than being
        /// passed as arguments.
        /// </summary>
        private readonly IBackToWorkRequestAppService _appService;

        public BackToWorkRequestController(IBackToWorkRequestAppService appService
            , IConfiguration configuration
            , IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpPost("SearchBackToWorkRequest")]
        public async Task<IActionResult> SearchBackToWorkRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Search criteria come from the POST body and go to the service unchanged. The
                // call is synchronous, and its result is passed straight to GetOk.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (System.Exception exp)
            {
                // An exception thrown by the service becomes the base controller's problem
                // response instead of propagating to the framework.
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                var requestDetails = _appService.GetDetails(id);
                return GetOk(requestDetails);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                var request = _appService.GetWithOutSigById(id);
                return GetOk(request);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                // Unlike the other reads, the result is typed as WfBackToWorkRequestOutPutDto
                // rather than inferred.
                WfBackToWorkRequestOutPutDto request = _appService.GetById(id);
                return GetOk(request);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfBackToWorkRequestSaveDto value)
        {
            // Stamps the edit audit fields from the acting user and action date, using
            // FillOptions.Modify.
            value.SetEditAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.Modify));
            try
            {
                // The log entry is tagged with the Back_To_Work_Request menu process and the
                // mobile user name. Both properties must be set before SaveBackToWorkRequest reads
                // them.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuProcess.Back_To_Work_Request, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overwrites any MasterRequestCode in the body. It is also passed as
                // the second argument to the save, which Post leaves out.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SaveBackToWorkRequest(value, id);

                // On success the response wraps the OK status value through GetOk, not the saved
                // record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfBackToWorkRequestSaveDto value)
        {
            // The create path stamps audit fields with SetAuditProperties and no fill option,
            // unlike Put.
            value.SetAuditProperties(CreateFactory(ActionBy, ActionDate));
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuProcess.Back_To_Work_Request, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // Called with only the DTO, so no id is passed, unlike the update path.
                await _appService.SaveBackToWorkRequest(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // This log entry uses the base controller's MenuCode rather than the fixed
                // Back_To_Work_Request process used by Post and Put.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The acting user id is passed along with the request id.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }
    }
}
