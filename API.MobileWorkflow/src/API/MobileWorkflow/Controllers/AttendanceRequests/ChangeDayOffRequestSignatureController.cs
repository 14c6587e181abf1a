/*
 * Serves mobile endpoints for viewing and signing change-day-off requests. Clients can fetch one
 * signature, list a request's signatures, search the user's signatures, read history, and save a
 * signature. Reads call the injected signature app service and pass its result to GetOk, and every
 * failure becomes GetProblem. SaveSignature first sets the service's LogData and SendMailData from
 * header values. It then stamps the signer and date from the authenticated context before awaiting
 * the save.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.AttendanceRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System.Net;
using System.Threading.Tasks;
using static Models.Workflow.CreateModifyDto;

namespace API.MobileWorkflow.Controllers.AttendanceRequests
{
    public class ChangeDayOffRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Shared by all actions. SaveSignature assigns its LogData and SendMailData before calling
        /// it, so those values persist on this instance.
        /// </summary>
        private readonly IChangeDayOffRequestSignatureAppService appService;

        public ChangeDayOffRequestSignatureController(IChangeDayOffRequestSignatureAppService appService
            , IConfiguration configuration
            , IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            this.appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                var signature = appService.GetSignatureById(id);
                return GetOk(signature);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetChangeDayOffRequestSignatures/{id}")]
        public async Task<IActionResult> GetChangeDayOffRequestSignatures(int id)
        {
            try
            {
                // This is the only read whose service call is awaited here. The others return
                // synchronously.
                var signatures = await appService.GetChangeDayOffRequestSignatures(id);
                return GetOk(signatures);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO from the body is forwarded unchanged, and the service result is
                // returned as is.
                var pagingResult = appService.GetRequestSignaturesByUser(search);
                return GetOk(pagingResult);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                var result = appService.GetRequestHistory(search);
                return GetOk(result);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] ChangeDayoffRequestSignatureDto value)
        {
            try
            {
                // The log entry is tagged with the Change_Vacation_Request_Signature menu process.
                // Both properties must be set before SaveSignature uses them.
                appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuProcess.Change_Vacation_Request_Signature, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The signer and signature date are overwritten from the authenticated user and
                // action time, so client-supplied values in the body are ignored.
                value.UserId = ActionBy;
                value.SignatureDate = this.ActionDate;
                // Awaited after the DTO is fully stamped. Any failure here, including mail or log
                // failures raised by the service, lands in the catch.
                await appService.SaveSignature(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }
    }
}
