/*
 * Exposes penalty request signature endpoints with the same shape as the over-time signature
 * controller: lookups by id, a paged list of signatures by user, a request history and a save.
 * Each action forwards to the injected IPenaltyRequestSignaturesAppService and returns the result
 * through GetOk; any exception is caught and answered by the awaited GetProblem. The save path
 * first assigns LogData (fixed code 126) and SendMailData onto the shared service. It then stamps
 * the signer, date and mobile flag on the DTO before calling the async save.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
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

namespace API.MobileWorkflow.Controllers
{
    public class PenaltyRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Shared across all actions; SaveSignature writes LogData and SendMailData onto this
        /// instance before saving.
        /// </summary>
        private readonly IPenaltyRequestSignaturesAppService _appServiceSignatures;

        public PenaltyRequestSignatureController(IPenaltyRequestSignaturesAppService appServiceSignatures
            , IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                // Called synchronously. In this controller only GetPenaltyRequestSignature and
                // SaveSignatureAsync are awaited.
                var signature = _appServiceSignatures.GetSignatureById(id);
                return GetOk(signature);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetPenaltyRequestSignature/{id}")]
        public async Task<IActionResult> GetPenaltyRequestSignature(int id)
        {
            try
            {
                var list = await _appServiceSignatures.GetPenaltyRequestSignature(id);
                return GetOk(list);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body goes to the service unchanged; the caller's id is not stamped
                // onto it here. The result is a PagingResult page of grid DTOs.
                PagingResult<PenaltyRequestSignatureGridDto> list = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(list);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                // History is read synchronously from the same search body and returned without
                // change.
                var list = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(list);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] PenaltyRequestSignatureDto value)
        {
            try
            {
                // 126 is the fixed code this controller passes to CreateLogData. Log and mail data
                // must be on the service before SaveSignatureAsync runs.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 126, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // UserCode, SignatureDate and IsMobile are set server-side and overwrite any body
                // values. The signer is therefore the base controller's ActionBy and the date its
                // ActionDate.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                value.IsMobile = true;
                await _appServiceSignatures.SaveSignatureAsync(value);
                // Returns HttpStatusCode.OK through GetOk rather than the saved signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
