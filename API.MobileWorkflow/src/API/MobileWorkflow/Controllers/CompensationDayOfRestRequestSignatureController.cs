/*
 * Exposes HTTP endpoints for signatures on compensation requests for a day of rest, passing each
 * call to the injected ICompensationDayOfRequestSignatureAppService. Each action wraps its service
 * call in try/catch. It returns GetOk with the result, or the awaited GetProblem result for any
 * exception. SaveSignature is the only write: it sets log data for the RequestSignatures log table
 * and mail settings on the service. It then overwrites the signer and date on the DTO before
 * awaiting the save.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Enums;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class CompensationDayOfRestRequestSignatureController : WorkflowBaseController
    {
        private readonly ICompensationDayOfRequestSignatureAppService _appServiceSignatures;
        public CompensationDayOfRestRequestSignatureController(ICompensationDayOfRequestSignatureAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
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
                CompensationRequestForADayOfRestSignatureDto signature = _appServiceSignatures.GetSignatureById(id);
                return GetOk(signature);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCompensationRequestsSignatures/{id}")]
        public async Task<IActionResult> GetCompensationRequestsSignatures(int id)
        {
            try
            {
                // This is the only read in this controller that is awaited; the route id is passed
                // straight through.
                var signatures = await _appServiceSignatures.GetCompensationRequestsSignatures(id);
                return GetOk(signatures);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody]RequestSearchDto search)
        {
            try
            {
                // The posted search is passed on unchanged; the caller's ActionBy is not applied
                // to it here.
                var pagingResult = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody]RequestSearchDto search)
        {
            try
            {
                // Uses the same search DTO type as GetRequestSignaturesByUser but sends it to the
                // history query.
                var pagingResult = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody]CompensationRequestForADayOfRestSignatureDto value)
        {
            try
            {
                // Logs against LogTablesEnum.RequestSignatures, with the mobile user name taken
                // from the header data. These settings are assigned before SaveSignature runs,
                // because the save receives only the DTO.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.RequestSignatures, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The client cannot choose the signer or the signing time: both are replaced with
                // ActionBy and ActionDate.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);
                // Responds with HttpStatusCode.OK as the payload, not the saved record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
