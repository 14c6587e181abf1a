/*
 * Handles workflow request signatures for the mobile client: fetching one signature, listing a
 * master request's signatures, searching signatures and request history by user, cancelling a
 * request and recording a new signature. Read actions hand their id or search body to
 * IMasterRequestsSignatureAppService and return its result. The two write actions first derive a
 * menu code from the optional RequestTypeCode header, assign LogData and SendMailData on the
 * injected service, and only then call it, so those properties are already set when the write
 * runs.
 */
using BLL.Workflow._IAppServices;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// IPAddress, ActionBy, ActionDate, IsAuditingDataEnabled, IsSendMail, IsGeneralPassword and
    /// GetClientDateTime used below are inherited from WorkflowBaseController.
    /// </summary>
    public class MasterRequestsSignaturesController : WorkflowBaseController
    {
        private readonly IMasterRequestsSignatureAppService _appService;

        public MasterRequestsSignaturesController(IMasterRequestsSignatureAppService appService,
                                                  IConfiguration configuration,
                                                  IIntegrationManagerForCore integrationManager) : base(configuration,
                                                                                                        integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Every action in this controller carries DALTATOAuthorizationAction.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetSignatureById) + "/" + "{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                var result = _appService.GetSignatureById(id);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetMasterRequestsSignatures) + "/" + "{id}")]
        public async Task<IActionResult> GetMasterRequestsSignatures(int id)
        {
            try
            {
                // The only awaited read in this controller; the second argument is fixed at true
                // for every caller of this route.
                var result = await _appService.GetMasterRequestsSignatures(id, true).ConfigureAwait(false);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(GetRequestSignaturesByUser))]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                var result = _appService.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(GetRequestHistory))]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                var result = _appService.GetRequestHistory(search);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(CancelRequest))]
        public async Task<IActionResult> CancelRequest([FromBody] WfMasterRequestDto value)
        {
            // Audit properties are filled with Create options from ActionBy and ActionDate before
            // the try, so an exception thrown here skips the GetProblem handler.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy,
                                                                   ActionDate,
                                                                   CreateModifyDto.FillOptions.Create),
                                     true);
            try
            {
                var requestTypeCode = 0;
                // A missing RequestTypeCode header leaves the code at 0; a header of 5 becomes 5,
                // and a non-numeric header throws inside the try and ends in GetProblem.
                if (Request.Headers.TryGetValue("RequestTypeCode", out var headerValue))
                {
                    requestTypeCode = Convert.ToInt32(headerValue);
                }
                // The menu code comes from the header-derived requestTypeCode and the user name is
                // the fixed MobileUserName, whereas SocialCareRequestController uses MenuCode and
                // WinUserName.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress,
                                                                            ActionBy,
                                                                            DAL.Workflow.HeaderData.GetSystemMenuCode(requestTypeCode),
                                                                            DAL.Workflow.HeaderData.MobileUserName,
                                                                            IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Flags the cancellation as coming from the mobile app before it reaches the
                // service.
                value.IsFromMobile = true;
                _appService.CancelRequest(value,
                                          out var employees);

                // Success replies with Ok directly, so the body is the HttpStatusCode.OK value
                // rather than a GetOk result.
                return Ok(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SaveSignature))]
        public async Task<IActionResult> SaveSignature([FromBody] WfMasterRequestsSignatureDto value)
        {
            try
            {
                var requestTypeCode = 0;
                if (Request.Headers.TryGetValue("RequestTypeCode", out var headerValue))
                {
                    requestTypeCode = Convert.ToInt32(headerValue);
                }

                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress,
                                                                            ActionBy,
                                                                            DAL.Workflow.HeaderData.GetSystemMenuCode(requestTypeCode),
                                                                            DAL.Workflow.HeaderData.MobileUserName,
                                                                            IsAuditingDataEnabled);

                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // One timestamp, returned by GetClientDateTime for the current UTC time, feeds the
                // date, the time text and the Hijri date, so all three describe the same instant;
                // HH gives a 24-hour hour, so 2:05:09 PM is written as 14:05:09.
                var clientTime = GetClientDateTime(DateTime.UtcNow);
                value.SignatureDate = clientTime;
                value.SignatureTime = clientTime.ToString("HH:mm:ss");
                value.SignatureDateHijri = BLL.Workflow.Helper.DateUtilities.ConvertDateToHijri(clientTime);
                // Turn and UserCode are overwritten on the server, so whatever the body sent for
                // these two fields is replaced.
                value.Turn = 1;
                value.UserCode = ActionBy;

                // Awaited, so a failure during the save reaches the catch block.
                await _appService.SaveSignature(value).ConfigureAwait(false);

                return Ok(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
