/*
 * Exposes promotion-request signature operations to the mobile API through
 * IPromotionRequestSignaturAppService, with each call inside a try block whose catch returns the
 * awaited GetProblem result. Two lookups take a route id and two searches take a body DTO, and all
 * four pass these through unchanged. SaveSignature, the one write, sets the service's LogData and
 * SendMailData from header values, stamps the signer and the date from the base controller, and
 * then saves.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    public class PromotionRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Service used by every action; SaveSignature sets its LogData and SendMailData before
        /// calling it.
        /// </summary>
        private readonly IPromotionRequestSignaturAppService _appServiceSignatures;

        public PromotionRequestSignatureController(IPromotionRequestSignaturAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                return GetOk(_appServiceSignatures.GetSignatureById(id));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpGet]
        [Route("GetPromotionRequestSignatures/{id}")]
        public async Task<IActionResult> GetPromotionRequestSignatures(int id)
        {
            try
            {
                // Signatures for one promotion request, looked up by the route id.
                return GetOk(await _appServiceSignatures.GetPromotionRequestSignatures(id));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO is forwarded unchanged, SrchUserId included, as in the loan
                // signature controller.
                return GetOk(_appServiceSignatures.GetRequestSignaturesByUser(search));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                return GetOk(_appServiceSignatures.GetRequestHistory(search));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] PromotionRequestSignatureDto value)
        {
            try
            {
                // Log data uses the constant 90, where PromotionRequestController's writes use 89;
                // the other inputs match those actions.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 90, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // UserCode, not UserId as in the loan signature DTO, receives the server-side
                // ActionBy, and SignatureDate receives ActionDate, so the body's values for both
                // are replaced before saving.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);
                // Returns HttpStatusCode.OK as the result, not the saved signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        
        
        
    }
}
