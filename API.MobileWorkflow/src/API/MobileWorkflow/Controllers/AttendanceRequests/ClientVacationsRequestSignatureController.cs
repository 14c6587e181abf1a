/*
 * Provides mobile endpoints for client-side combined vacation request signatures. Clients can list
 * signatures for the client user, read a unit's signatures or a single signature by branch, read
 * history, prepare a signature and save it. Every action delegates to the injected signature app
 * service, mapping success to GetOk and exceptions to GetProblem. Saving follows a fixed order:
 * set LogData and SendMailData, stamp the user and date, then await SaveSignature.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.AttendanceRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System.Net;
using System.Threading.Tasks;
using static Models.Workflow.CreateModifyDto;

namespace API.MobileWorkflow.Controllers.AttendanceRequests
{
    public class ClientVacationsRequestSignatureController : WorkflowBaseController
    {
        #region --Variables --
        /// <summary>
        /// Single app service behind every action. Its LogData and SendMailData are assigned per
        /// save request.
        /// </summary>
        private readonly IClientVacationsRequestSignatureAppService _appServiceSignatures;
        #endregion variables 

        #region --Constructor --
        public ClientVacationsRequestSignatureController(IClientVacationsRequestSignatureAppService appServiceSignatures,
            IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }
        #endregion

        #region --Actions --
        [DALTATOAuthorizationAction]
        [HttpPost("GetRequestSignatureByClientUser")]

        public async Task<IActionResult> GetRequestSignatureByClientUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The route is named GetRequestSignatureByClientUser, but the service call is the
                // combined-vacations variant. Only the body search DTO is sent.
                var result = _appServiceSignatures.GetCombinedVacationsRequestSignatureByClientUser(search);
                return GetOk(result);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetCombinedVacationsRequestSignature")]
        public async Task<IActionResult> GetCombinedVacationsRequestSignature(long unitNumber, int branchId)
        {
            try
            {
                // Passes the acting user id first and a fixed false as the fourth argument. The
                // client cannot change either one.
                var signatures = _appServiceSignatures.GetCombinedVacationsRequestSignature(ActionBy, unitNumber, branchId, false);
                return GetOk(signatures);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetSignatureById")]
        public async Task<IActionResult> GetSignatureById(long signatureId, int branchId)
        {
            try
            {
                var signature = _appServiceSignatures.GetSignatureById(signatureId, branchId);
                return GetOk(signature);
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
                // History search uses the body DTO unchanged and returns the service result
                // directly.
                var result = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(result);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] CombinedVacationRequestSignatureDto value)
        {
            try
            {
                // The log entry is tagged with the Vacation_Request_Signature menu process. This
                // must run before SaveSignature so the service logs and mails with this request's
                // data.
                _appServiceSignatures.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuProcess.Vacation_Request_Signature, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The user id and signature date are overwritten from the server context
                // regardless of what the body contained.
                value.UserId = ActionBy;
                value.SignatureDate = this.ActionDate;
                await _appServiceSignatures.SaveSignature(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }

        [HttpGet("PrepareVacationRequestSignature")]
        public async Task<IActionResult> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId)
        {
            try
            {
                // The awaited result is returned unchanged through GetOk. No log or mail data is
                // set on this path.
                var result = await _appServiceSignatures.PrepareVacationRequestSignature(signID, unitNumber, branchId);
                return GetOk(result);
            }
            catch (System.Exception exp)
            {
                return await GetProblem(exp);
            }
        }
        #endregion
    }
}
