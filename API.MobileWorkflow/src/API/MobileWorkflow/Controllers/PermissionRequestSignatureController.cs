/*
 * Serves permission request signatures to the mobile workflow, reading them in several shapes and
 * recording new ones through a single injected signatures service. Each action returns GetOk with
 * the service's result, or GetProblem's result when an exception is caught. Only the save path
 * sets LogData and SendMailData on the service, using the constant 37. It also stamps the signer
 * and signing time from the current call before saving.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    public class PermissionRequestSignatureController : WorkflowBaseController
    {

        /// <summary>
        /// Only SaveSignature assigns LogData and SendMailData on this service. The read actions
        /// call it without setting either.
        /// </summary>
        private readonly IPermissionRequestSignaturesAppService _appServiceSignatures;

        public PermissionRequestSignatureController(IPermissionRequestSignaturesAppService appServiceSignatures, IConfiguration configuration,IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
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
                // Called without await, so whatever GetSignatureById returns is passed directly to
                // GetOk.
                var outputDto = _appServiceSignatures.GetSignatureById(id);

                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetPermissionRequestsSignatures/{id}")]
        public async Task<IActionResult> GetPermissionRequestsSignatures(int id)
        {
            try
            {
                // The route id is handed unchanged to the awaited service method, which returns
                // the signatures for that request.
                var outputDto = await _appServiceSignatures.GetPermissionRequestsSignatures(id);

                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search dto is forwarded as posted. Any SrchUserId in the body is not
                // replaced with ActionBy here, unlike the bonus search.
                PagingResult<PermissionRequestSignatureGridDto> outputDto = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                // Takes the same RequestSearchDto type as the paged search, but calls the service
                // synchronously and returns its result unchanged.
                var outputDto = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] PermissionRequestSignatureDto value)
        {
            try
            {
                // LogData uses the constant 37 and, like SendMailData, is set on the service
                // before SaveSignature is awaited.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 37, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // UserId and SignatureDate come from ActionBy and ActionDate, replacing any values
                // posted in the body, so the saved signer and time are those of the authenticated
                // call.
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
