/*
 * Exposes reads and a save for new-employee request signatures, each behind the authorization
 * filter. The reads pass the route id or the search body straight to the signature service and
 * wrap its result with GetOk. The save first sets log and mail settings on the service, then
 * stamps the signer and date from the request context before calling it. An exception thrown
 * inside each try is turned into a response by GetProblem.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers.RecruitRequests
{
    /// <summary>
    /// Signature endpoints for new-employee requests; audit entries here use code 139, where the
    /// request controller uses 138.
    /// </summary>
    public class NewEmployeesRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// SaveSignature sets LogData and SendMailData on this instance before calling it, so
        /// caller context reaches the service through these properties, not through the call's
        /// arguments.
        /// </summary>
        private readonly INewEmployeesRequestSignatureService _appServiceSignatures;
        

        public NewEmployeesRequestSignatureController(
            INewEmployeesRequestSignatureService appServiceSignatures,
            IConfiguration configuration, IIntegrationManagerForCore integrationManager
            ) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            // Only the service call sits in the try; whatever it throws is handed to GetProblem to
            // build the error response.
            try
            {
                var result = _appServiceSignatures.GetSignatureById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetNewEmployeesRequestSignatures/{id}")]
        public async Task<IActionResult> GetNewEmployeesRequestSignatures(int id)
        {
            try
            {
                // This is the only awaited service call in this controller.
                var result = await _appServiceSignatures.GetNewEmployeesRequestSignature(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// POST rather than GET because the search criteria arrive as a JSON body.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body drives a per-user listing; GetRequestSignaturesByUser receives
                // the DTO unchanged.
                var result = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] NewEmployeesRequestSignatureDto value)
        {
            try
            {
                // 139 is the fixed audit code for this controller, paired with the mobile user
                // name from the header data.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(
                    IPAddress, ActionBy, 139,
                    HeaderData.MobileUserName, IsAuditingDataEnabled);

                // Built from the IsSendMail and IsGeneralPassword headers; with neither header
                // present this is true and false.
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Signer and date come from the request context and overwrite any values in the
                // body.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;

                await _appServiceSignatures.SaveSignature(value);
                // The status enum is wrapped as the payload, as in the request controllers.
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
