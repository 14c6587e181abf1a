/*
 * Exposes HTTP endpoints for over-time request signatures by handing each call to the injected
 * IOverTimeRequestSignaturesAppService and wrapping its result with the base controller's GetOk.
 * Every action catches any exception and returns whatever the awaited GetProblem produces, so
 * failures come back as that response instead of propagating. Read actions pass ids or the search
 * body straight through. SaveSignature is the only action that writes: it first loads log and mail
 * settings onto the shared service instance, then stamps the signer and date from the base
 * controller before saving.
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
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class OverTimeRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Single service instance used by every action. SaveSignature assigns its LogData and
        /// SendMailData properties, so those values live on this instance and are not passed as
        /// call arguments.
        /// </summary>
        private readonly IOverTimeRequestSignaturesAppService _appServiceSignatures;

        public OverTimeRequestSignatureController(IOverTimeRequestSignaturesAppService appServiceSignatures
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
                // GetSignatureById is called synchronously, while the list lookup below is
                // awaited. The method still needs to be async because GetProblem is awaited in the
                // catch.
                OverTimeRequestSignatureDto signature = _appServiceSignatures.GetSignatureById(id);
                return GetOk(signature);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetOverTimeRequestsSignatures/{id}")]
        public async Task<IActionResult> GetOverTimeRequestsSignatures(int id)
        {
            try
            {
                var list = await _appServiceSignatures.GetOverTimeRequestsSignatures(id);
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
                // The search body is passed on as received; no user id is stamped on it here. The
                // result is a PagingResult page of grid rows.
                PagingResult<OverTimeRequestSignatureGridDto> list = _appServiceSignatures.GetRequestSignaturesByUser(search);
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
                // Returns a plain List of over-time requests rather than a paged result, even
                // though it takes the same search shape as the paged call above.
                List<OverTimeRequestDto> list = _appServiceSignatures.GetRequestHistory(search);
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
        public async Task<IActionResult> SaveSignature([FromBody] OverTimeRequestSignatureDto value)
        {
            try
            {
                // Both settings are written onto the service before SaveSignature runs, so they
                // are in place when it executes. 65 is the fixed code this controller passes to
                // CreateLogData.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 65, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Signer and date come from the base controller's ActionBy and ActionDate and
                // overwrite whatever the client sent in the body.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);
                // On success the body is HttpStatusCode.OK passed through GetOk, not the saved
                // signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
