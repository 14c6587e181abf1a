/*
 * Serves approvers on the mobile client: a search over overtime final signatures, reads of the
 * signatures for one request, of one signature, and of one signature with its request details, and
 * saving a signature. Each action calls IOverTimeRequestFinalSignaturesAppService and returns
 * GetOk with the result, or the GetProblem response when an exception is caught. Only the save
 * changes data, so it alone sets LogData and SendMailData first and stamps the signer and time
 * from the server. This class has no [ApiController] attribute, so complex parameters rely on
 * their explicit [FromBody] and no automatic 400 is produced for invalid model state.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using SharedKernel.Global.Filters;
using System;
using Models.Workflow;
using DALTATO.Integration;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using DAL.Workflow;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Mobile endpoints for approvers reviewing and signing overtime requests.
    /// </summary>
    public class OverTimeRequestFinalSignatureController : WorkflowBaseController
    {
        #region Fields

        /// <summary>
        /// Final signatures use their own service with its own LogData and SendMailData, separate
        /// from the request service.
        /// </summary>
        private readonly IOverTimeRequestFinalSignaturesAppService _appServiceFinalSignatures;

        #endregion

        /// <summary>
        /// The injected signature service is kept in _appServiceFinalSignatures, and configuration
        /// and integrationManager go to the base controller.
        /// </summary>
        public OverTimeRequestFinalSignatureController(IOverTimeRequestFinalSignaturesAppService appServiceSignatures,
            Microsoft.Extensions.Configuration.IConfiguration configuration,
               IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceFinalSignatures = appServiceSignatures;
        }

        #region Methods

        // POST: api/WorkflowAdministrativeRequests/OverTimeRequest/GetOverTimeRequestFinalSignaturesByUser
        [HttpPost, Route("GetOverTimeRequestFinalSignaturesByUser")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Databinding_Searching)]
        public async Task<IActionResult> GetOverTimeRequestFinalSignaturesByUser([FromBody] RequestSearchDto search)
        {
            // A null search body is passed to the service as null and is not touched here before
            // the call.
            try
            {
                // The search DTO is passed unchanged; no user id is forced here, unlike
                // SearchOverTimeRequest.
                var result = _appServiceFinalSignatures.GetOverTimeRequestFinalSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/WorkflowAdministrativeRequests/OverTimeRequest/GetFinalSignaturesByRequest/5
        [HttpGet, Route("GetFinalSignaturesByRequest/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetFinalSignaturesByRequest(int id)
        {
            try
            {
                // Returns all final signatures recorded for one overtime request id.
                List<OverTimeRequestFinalSignatureDto> finalSignatures = await _appServiceFinalSignatures.GetOverTimeRequestsFinalSignatures(id);
                // The list is sent to GetOk as the service returns it, with no filtering or
                // ordering here.
                return GetOk(finalSignatures);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/WorkflowAdministrativeRequests/OverTimeRequest/GetFinalSignatureById/5
        [HttpGet, Route("GetFinalSignatureById/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetFinalSignatureById(int id)
        {
            try
            {
                // The lookup runs synchronously by signature id, not by request id as in
                // GetFinalSignaturesByRequest.
                OverTimeRequestFinalSignatureDto finalSignature = _appServiceFinalSignatures.GetFinalSignatureById(id);
                return GetOk(finalSignature);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/WorkflowAdministrativeRequests/OverTimeRequest/GetOverTimeRequestFinalSigWithDetails/5
        [HttpGet, Route("GetOverTimeRequestFinalSigWithDetails/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetOverTimeRequestFinalSigWithDetails(long id)
        {
            try
            {
                // Takes a long id, like the overtime request ids, while the other signature routes
                // take int.
                OverTimeFinalSigDetailsDto finalSignatureDetails = _appServiceFinalSignatures.GetFinalSigWithDetails(id);
                return GetOk(finalSignatureDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: api/WorkflowAdministrativeRequests/OverTimeRequest/SaveOverTimeFinalSignature
        [HttpPost, Route("SaveOverTimeFinalSignature")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Adding)]
        public async Task<IActionResult> SaveOverTimeFinalSignature([FromBody] OverTimeRequestFinalSignatureDto value)
        {
            try
            {
                // Uses the final signature form number, not Overtime_Request_Details, so the log
                // record names the signing screen.
                _appServiceFinalSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Overtime_Request_Final_Signature_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceFinalSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Signer and signing time come from the server, so any UserId or SignatureDate in
                // the body is overwritten.
                value.UserId = ActionBy;
                // Stamped before the awaited save, so the service receives the server values.
                value.SignatureDate = ActionDate;
                await _appServiceFinalSignatures.SaveOverTimeFinalSignature(value);
                // Only the status value goes to GetOk; the saved signature is not returned.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion
    }
}
