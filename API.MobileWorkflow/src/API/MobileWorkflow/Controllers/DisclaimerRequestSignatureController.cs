/*
 * Exposes disclaimer signature endpoints for the mobile workflow API: three read actions that hand
 * a route id or a search DTO to IDisclaimerSignaturesAppService, and one save action. Every action
 * has the same shape. It calls the service inside try and passes the result to GetOk. On any
 * exception it returns the awaited GetProblem result instead. The save path first puts log and
 * mail settings on the injected service, then stamps the DTO with the acting user and date from
 * the base controller, and only then awaits the save.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using DAL.Workflow;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
  public class DisclaimerRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Injected once per controller instance; every action goes through it, and the save action
        /// also writes its LogData and SendMailData properties.
        /// </summary>
        private readonly IDisclaimerSignaturesAppService _appServiceSignatures;
        public DisclaimerRequestSignatureController(
            IDisclaimerSignaturesAppService appServiceSignatures, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }


        // GET: workflow/DisclaimerRequestSignature/GetDisclaimerSignatureById/id
        [DALTATOAuthorizationAction]
        [HttpGet("GetDisclaimerSignatureById/{id}")]
        public async Task<IActionResult> GetDisclaimerSignatureById(int id)
        {
            try
            {
                var result = await _appServiceSignatures.GetDisclaimerSignatureById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: workflow/DisclaimerRequestSignature/GetDisclaimerRequestsSignatures/5
        [DALTATOAuthorizationAction]
        [HttpGet("GetDisclaimerRequestsSignatures/{id}")]
        public async Task<IActionResult> GetDisclaimerRequestsSignatures(int id)
        {
            try
            {
                // This action calls GetDisclaimerRequestSignatures, the plural lookup, while the
                // action above calls GetDisclaimerSignatureById; both take the same int route id
                // unchanged.
                var result = await _appServiceSignatures.GetDisclaimerRequestSignatures(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: workflow/DisclaimerRequestSignature/GetDisclaimerRequestSignaturesByUser
        [DALTATOAuthorizationAction]
        [HttpPost("GetDisclaimerRequestSignaturesByUser")]
        public async Task<IActionResult> GetDisclaimerRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // This call is not awaited, so GetOk receives its return value as is; anything it
                // throws is still caught below.
                var result = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        //POST: workflow/DisclaimerRequestSignature/SaveDisclaimerSignature
        [DALTATOAuthorizationAction]
        [HttpPost("SaveDisclaimerSignature")]
        public async Task<IActionResult> SaveDisclaimerSignature([FromBody] DisclaimerSignatureDto value)
        {
            try
            {
                // LogData and SendMailData must be set on the shared app service before the save,
                // because the service reads them during the call.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    (int)Enums.Menu.DisclaimerRequestSignature, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // UserCode and SignatureDate are overwritten from the request context, so any
                // values the client put in the body are discarded.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveDisclaimerSignature(value);
                // The response carries the status enum value OK as its payload, not the saved
                // data.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
