/*
 * Serves mobile endpoints for reading and saving signatures on client promotion requests through
 * IClientPromotionsRequestSignatureAppService. Each action is guarded by DALTATOPermissionAction
 * with numeric permission ids, and any exception is routed through the base GetProblem. Read
 * actions pass query or body values straight to the service. SaveSignature is the only write: it
 * fills the service's log and mail data, stamps the signer and date from the base controller, and
 * then awaits the save.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.FinancialRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;
using DAL.Workflow;

namespace API.MobileWorkflow.Controllers.FinancialRequests
{
    public class ClientPromotionsRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// This is the controller's only dependency; SaveSignature also sets its LogData and
        /// SendMailData before calling it.
        /// </summary>
        private readonly IClientPromotionsRequestSignatureAppService _appServiceSignatures;
        public ClientPromotionsRequestSignatureController(IClientPromotionsRequestSignatureAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }
        [DALTATOPermissionAction(15532)]
        [HttpPost]
        [Route("GetRequestSignatureByClientUser")]
        public async Task<IActionResult> GetRequestSignatureByClientUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body is passed on unchanged, and no user id from ActionBy is written
                // into it here.
                var data = _appServiceSignatures.GetPromotionsRequestSignatureByClientUser(search);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOPermissionAction(15532)]
        [HttpGet]
        [Route("GetPromotionsRequestSignature")]
        public async Task<IActionResult> GetPromotionsRequestSignature(int requestId, int branchId)
        {
            try
            {
                // The service is called with the literal false, whereas
                // PreparePromotionRequestSignature calls a separate service method with true.
                var data = _appServiceSignatures.GetPromotionsRequestSignature(requestId, branchId, false);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// This action lists two permission ids, while every other action here lists one.
        /// </summary>
        [DALTATOPermissionAction(15532, 15533)]
        [HttpGet]
        [Route("GetSignatureById")]
        public async Task<IActionResult> GetSignatureById(long signatureId, int branchId)
        {
            try
            {
                var data = _appServiceSignatures.GetSignatureById(signatureId, branchId);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOPermissionAction(15536)]
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                var data = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOPermissionAction(15534)]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] PromotionRequestSignatureDto value)
        {
            try
            {
                // The constant 90 is this controller's value for log data; both properties are set
                // on the service before SaveSignature runs.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 90, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The signer and signing time come from the server-side ActionBy and ActionDate
                // and overwrite whatever the body supplied.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                // The save is awaited, so OK is returned only after it completes without throwing.
                await _appServiceSignatures.SaveSignature(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOPermissionAction(15533)]
        [HttpGet]
        [Route("PreparePromotionRequestSignature")]
        public async Task<IActionResult> PreparePromotionRequestSignature(int requestId, int branchId)
        {
            try
            {
                // This takes the same requestId and branchId inputs as
                // GetPromotionsRequestSignature but has its own permission id and passes the flag
                // as true.
                var data = _appServiceSignatures.PreparePromotionRequestSignature(requestId, branchId, true);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
