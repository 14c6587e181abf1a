/*
 * Serves final signatures on compensation requests for a day of rest over HTTP, passing each call
 * to the injected ICompensationDayOfRequestFinalSignatureAppService. Reads come by signature id,
 * by request id, by a posted search, or as a signature together with its details.
 * SaveFinalSignature is the only write. Every action catches any exception and returns the awaited
 * GetProblem result; otherwise it returns GetOk with the service result.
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
    public class CompensationRequestFinalDayRestSignatureController : WorkflowBaseController
    {
        private readonly ICompensationDayOfRequestFinalSignatureAppService _appServiceFinalSignatures;
        public CompensationRequestFinalDayRestSignatureController(ICompensationDayOfRequestFinalSignatureAppService appServiceFinalSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceFinalSignatures = appServiceFinalSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetFinalSignatureById/{id}")]
        public async Task<IActionResult> GetFinalSignatureById(int id)
        {
            try
            {
                // Synchronous lookup by an int id; the long-id read that includes details is
                // GetCompensationRequestFinalSigWithDetails.
                var finalSignature = _appServiceFinalSignatures.GetFinalSignatureById(id);
                return GetOk(finalSignature);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCompensationRequestsFinalSignatures/{id}")]
        public async Task<IActionResult> GetCompensationRequestsFinalSignatures(int id)
        {
            try
            {
                // Awaited query for the final signatures of the request whose id is in the route.
                var finalSignatures = await _appServiceFinalSignatures.GetCompensationRequestsFinalSignatures(id);
                return GetOk(finalSignatures);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestFinalSignaturesByUser")]
        public async Task<IActionResult> GetRequestFinalSignaturesByUser([FromBody]RequestSearchDto search)
        {
            try
            {
                // The search DTO is passed unchanged, so any user filter in it is the one the
                // client sent.
                var pagingResult = _appServiceFinalSignatures.GetRequestFinalSignaturesByUser(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveFinalSignature")]
        public async Task<IActionResult> SaveFinalSignature([FromBody]CompensationRequestFinalDayRestSignatureDto value)
        {
            try
            {
                // The audit entry targets LogTablesEnum.RequestFinalSignatures, not the
                // RequestSignatures table used for ordinary signatures. Mail settings follow, and
                // both are assigned before the save call, which receives only the DTO.
                _appServiceFinalSignatures.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.RequestFinalSignatures, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceFinalSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Any signer and signing date in the body are overwritten with ActionBy and
                // ActionDate.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceFinalSignatures.SaveFinalSignature(value);
                // Responds with HttpStatusCode.OK as the payload, not the saved record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCompensationRequestFinalSigWithDetails/{id}")]
        public async Task<IActionResult> GetCompensationRequestFinalSigWithDetails(long id)
        {
            try
            {
                // Takes a long id, unlike the int ids of the other reads here, and awaits
                // GetFinalSigWithDetails for the final signature DTO with its details.
                CompensationRequestFinalDayRestSignatureDto finalSignatureDetails = await _appServiceFinalSignatures.GetFinalSigWithDetails(id);
                return GetOk(finalSignatureDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
