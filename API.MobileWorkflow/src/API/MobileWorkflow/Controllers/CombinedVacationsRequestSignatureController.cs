/*
 * Exposes HTTP endpoints for signatures on combined vacation requests. Each endpoint hands its
 * input to the injected ICombinedVacationsRequestSignatureAppService and returns the result
 * through GetOk. Every action runs its service call inside a try block, and any exception goes to
 * GetProblem, whose awaited result is returned. Read actions pass route values or a posted
 * RequestSearchDto straight through. SaveSignature first assigns log and mail settings to the
 * service instance and stamps the caller and time onto the DTO. Caller identity, IP address,
 * header data and the mail and auditing switches come from the WorkflowBaseController base, which
 * also receives the configuration and integration manager.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class CombinedVacationsRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Service injected through the constructor; SaveSignature assigns its LogData and
        /// SendMailData properties before it saves.
        /// </summary>
        private readonly ICombinedVacationsRequestSignatureAppService _appServiceSignatures;
        public CombinedVacationsRequestSignatureController(ICombinedVacationsRequestSignatureAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(long id)
        {
            try
            {
                // The service call here is synchronous; the method's only await is on GetProblem
                // in the catch path.
                var signature = _appServiceSignatures.GetSignatureById(id);
                return GetOk(signature);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCombinedVacationsRequestSignature/{unitNumber}")]
        public async Task<IActionResult> GetCombinedVacationsRequestSignature(long unitNumber)
        {
            try
            {
                // Sends the caller's ActionBy with the unit number and a fixed true argument, so
                // the caller identity comes from the request context and not from the route.
                var signatures = await _appServiceSignatures.GetCombinedVacationsRequestSignature(ActionBy, unitNumber, true);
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
                // The search DTO is passed on without any of its fields being changed, unlike the
                // compensation search, which overwrites SrchUserId.
                PagingResult<CombinedVacationRequestDto> pagingResult = _appServiceSignatures.GetVacationsRequestSignatureForWepByUser(search);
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
                List<CombinedVacationRequestDto> requests = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(requests);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody]CombinedVacationRequestSignatureDto value)
        {
            try
            {
                // Log and mail settings are assigned to the service before SaveSignature is
                // called, because the save call itself receives only the DTO.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SharedKernel.Enums.LogTablesEnum.CombinedVacationsAndPermissionRequests, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Any UserId and SignatureDate sent in the body are replaced with the caller's
                // ActionBy and ActionDate.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);
                // On success the payload given to GetOk is HttpStatusCode.OK, not the saved
                // signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// Unlike the other actions here, this one carries no DALTATOAuthorizationAction filter.
        /// </summary>
        [HttpGet]
        [Route("GetVacationSignatureConfigParameter")]
        public async Task<IActionResult> GetVacationSignatureConfigParameter()
        {
            try
            {
                VacationSignatureConfigParameterDto configParameter = _appServiceSignatures.GetVacationSignatureConfigParameter();
                return GetOk(configParameter);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
