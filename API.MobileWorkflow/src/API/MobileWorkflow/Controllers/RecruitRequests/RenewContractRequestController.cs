/*
 * Serves the mobile endpoints for renew-contract requests: search, detail and id reads, add, edit
 * and remove, a contract document read and a recommendation-type lookup. The writes stamp audit
 * properties on the DTO, then set log data from MenuCode and WinUserName, plus mail settings, on
 * the service before calling Add, Edit or Remove. GetDetails and GetById are awaited, while
 * GetAll, GetWithOutSigById, DocumentContract and GetRecommendationType are called synchronously.
 * An exception inside each try becomes a GetProblem response.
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
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers.RecruitRequests
{
    /// <summary>
    /// Renew-contract endpoints; the log entries use MenuCode and WinUserName from the base class
    /// instead of a fixed code and the mobile user name.
    /// </summary>
    public class RenewContractRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The write actions and DocumentContract assign LogData on this instance before calling
        /// it; SendMailData is set only by the three write actions.
        /// </summary>
        private readonly IRenewContractRequestAppService _appService;

        public RenewContractRequestController(
            IRenewContractRequestAppService appService,
            IConfiguration configuration, IIntegrationManagerForCore integrationManager
            ) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This action has no authorization attribute and always returns a fixed 1.
        /// </summary>
        [HttpGet]
        public IActionResult GetRenewContractRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchRenewContractRequest")]
        public async Task<IActionResult> SearchRenewContractRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO from the body is passed to the service unchanged, and its result
                // is returned as is.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Unlike the other request controllers, GetDetails is awaited here.
                var result = await _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // Called synchronously, while GetDetails and GetById are awaited.
                var result = _appService.GetWithOutSigById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                // The id from the path is passed straight through; a missing record is whatever
                // the service returns or throws.
                var result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfRenewContractRequestSaveDto value)
        {
            // Outside the try, so a failure here bypasses GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // Logging must be set before Edit is called so the edit is audited with this
                // caller's data.
                _appService.LogData = HeaderData.CreateLogData(
                   IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);

                // Mail switches come from the request headers; with no IsSendMail header, mail
                // defaults to on.
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overrides the body's MasterRequestCode.
                value.MasterRequestCode = id;
                // Set after the route id, so the edited DTO always reaches Edit flagged as from
                // mobile.
                value.IsFromMobile = true;
                // Edit and Add are separate calls here, where the other request controllers route
                // both Put and Post through one save method.
                await _appService.Edit(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfRenewContractRequestSaveDto value)
        {
            // The Create fill option stamps the creation fields, where Put stamps the modify
            // fields; this also runs before the try.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));

            try
            {
                // Same log data as Put, so adds and edits are audited under the base class
                // MenuCode and WinUserName.
                _appService.LogData = HeaderData.CreateLogData(
                    IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // There is no id override here; Add receives the DTO exactly as the body sent it,
                // apart from the stamped fields.
                value.IsFromMobile = true;
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(
                   IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove takes the acting user, and the log and mail settings have already been
                // set on the service.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// The route has no {id} segment, so id binds from the query string rather than from the
        /// path.
        /// </summary>
        [HttpGet]
        [DALTATOAuthorizationAction]
        [Route("DocumentContract")]
        public async Task<IActionResult> DocumentContract(int id)
        {
            try
            {
                // LogData is set but SendMailData is not, so this read does not configure mail.
                _appService.LogData = HeaderData.CreateLogData(
                                       IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);

                // The document is returned synchronously, with the log data from just above in
                // place.
                var result = _appService.DocumentContract(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// No authorization attribute, so the lookup is reachable without the filter.
        /// </summary>
        [HttpGet]
        [Route("GetRecommendationType")]
        public async Task<IActionResult> GetRecommendationType()
        {
            try
            {
                // The lookup takes no arguments and sets no log or mail data before the call.
                var result = _appService.GetRecommendationType();
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
