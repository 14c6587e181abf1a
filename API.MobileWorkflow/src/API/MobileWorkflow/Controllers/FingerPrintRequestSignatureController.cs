/*
 * Serves the signature side of finger print requests to the mobile client: reading signatures,
 * listing request signatures for a user search, reading request history and saving a signature.
 * Every action goes through the injected signatures app service, returns its result through GetOk
 * and converts any exception with GetProblem. SaveSignature is the only action that writes data.
 * It first sets the service's LogData and SendMailData, then fills the signer and the signature
 * date from the base controller.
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

using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class FingerPrintRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// This service is shared by all actions, and only SaveSignature assigns its LogData and
        /// SendMailData.
        /// </summary>
        private readonly IFingerPrintRequestSignaturesAppService _appServiceSignatures;

        public FingerPrintRequestSignatureController(
          IFingerPrintRequestSignaturesAppService appServiceSignatures,
          IConfiguration configuration,
          IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                // GetSignatureById is called without await, and its result is passed straight to
                // GetOk.
                var result = _appServiceSignatures.GetSignatureById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
               return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetFingerPrintRequestSignature/{id}")]
        public async Task<IActionResult> GetFingerPrintRequestSignature(int id)
        {
            try
            {
                // Only this read of a request's signatures is awaited before its result goes to
                // GetOk.
                var result = await _appServiceSignatures.GetFingerPrintRequestSignature(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search is forwarded exactly as the client sent it. Unlike the search in
                // FingerPrintRequestController, SrchUserId is not replaced with the caller here.
                var pagingResult = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                // The history query is also called without await and takes the same search DTO as
                // the list above.
                var result = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] FingerPrintRequestSignatureDto value)
        {
            try
            {
                // The log data uses the fixed code 70 and the mobile user name, in the same shape
                // as the request controller's writes, which use 69.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 70, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The signer and signature time come from the caller and the action time and
                // overwrite whatever the body held, so the stored signer is always the caller.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
