/*
 * Routes each approver action to the signatures app service, and each action is wrapped so
 * exceptions become GetProblem responses. The reads return a single signature, the signatures for
 * an id, a paged list for a posted search, or a request history list. Only
 * GetResignationRequestsSignatures and SaveSignature await the service. SaveSignature is the
 * single write: it sets logging and mail context on the service, stamps the signer and date, then
 * saves.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Models.Workflow.AdministrativeRequests.Dto;
using DALTATO.Integration;
using System.Collections.Generic;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Filters;
using Models.Workflow;
using System;
using System.Net;
using Microsoft.Extensions.Configuration;


namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Endpoints for approvers to read, list and record signatures on resignation requests.
    /// </summary>
    public class ResignationRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// This is the single dependency: every read and the signature save go through it, and
        /// SaveSignature also sets its LogData and SendMailData.
        /// </summary>
        private readonly IResignationRequestSignaturesAppService _appServiceSignatures;
        public ResignationRequestSignatureController(IResignationRequestSignaturesAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetSignatureById/{id}")]
        public async System.Threading.Tasks.Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                // GetSignatureById is synchronous; this action awaits only on the error path.
                ResignationRequestSignatureDto response = _appServiceSignatures.GetSignatureById(id);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// Awaits the service and returns the list of signature DTOs for the route id.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetResignationRequestsSignatures/{id}")]
        public async System.Threading.Tasks.Task<IActionResult> GetResignationRequestsSignatures(int id)
        {
            try
            {
                List<ResignationRequestSignatureDto> response = await _appServiceSignatures.GetResignationRequestsSignatures(id);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        /// <summary>
        /// Returns one page of signature grid rows for the posted search. No ActionBy is passed
        /// here, so any filtering by user depends on the search content or on the service.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestSignaturesByUser")]
        public async System.Threading.Tasks.Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                PagingResult<ResignationRequestSignatureGridDto> response = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// Takes the same RequestSearchDto as the paged search but returns a full List of
        /// resignation request DTOs rather than a PagingResult.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestHistory")]
        public async System.Threading.Tasks.Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                List<ResignationRequestDto> response = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SaveSignature")]
        public async System.Threading.Tasks.Task<IActionResult> SaveSignature([FromBody] ResignationRequestSignatureDto value)
        {
            try
            {
                // Logging and mail settings must be on the service before SaveSignature, which
                // reads them for auditing and notification.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResignationRequestSignature, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The signer and date are taken from the authenticated caller and server time,
                // overwriting any values sent in the body.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                // On success the response carries HttpStatusCode.OK, not the saved signature.
                await _appServiceSignatures.SaveSignature(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
