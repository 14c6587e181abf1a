/*
 * Exposes social care requests to the mobile client: search, detail and id lookups, create,
 * update, delete, and an employee data lookup by care type. Search and lookup actions pass their
 * id or search body to ISocialCareRequestAppService and return the result through GetOk. Create,
 * update and delete set LogData and SendMailData on the injected service and only then await the
 * save or removal, with create and update also filling audit properties on their DTO first. Both
 * saves set IsFromMobile on the DTO before it reaches the service.
 */
using BLL.Workflow._IAppServices.FinancialRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Base members such as ActionBy, MenuCode, WinUserName, IPAddress and IsSendMail come from
    /// WorkflowBaseController.
    /// </summary>
    public class SocialCareRequestController : WorkflowBaseController
    {
        private readonly ISocialCareRequestAppService _appService;

        public SocialCareRequestController(ISocialCareRequestAppService appService,
                                           IConfiguration configuration,
                                           IIntegrationManagerForCore integrationManager) : base(configuration,
                                                                                                 integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public IActionResult GetSocialCareRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SearchSocialCareRequest))]
        public async Task<IActionResult> SearchSocialCareRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll, GetDetails and GetById are awaited, while GetWithOutSigById and
                // GetEmpDataBySocialCareTypeCode are called synchronously.
                var result = await _appService.GetAll(search).ConfigureAwait(false);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetDetails) + "/" + "{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                var result = await _appService.GetDetails(id).ConfigureAwait(false);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetWithOutSigById) + "/" + "{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                var result = _appService.GetWithOutSigById(id);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var socialCareRequest = await _appService.GetById(id).ConfigureAwait(false);
                return GetOk(socialCareRequest);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id,
                                             WfSocialCareRequestSaveDto value)
        {
            // Edit audit fields use Modify options and are filled before the try, so an exception
            // here bypasses GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy,
                                                                       ActionDate,
                                                                       CreateModifyDto.FillOptions.Modify));
            try
            {
                // Log data here uses the base MenuCode and WinUserName, not a RequestTypeCode
                // header as the signature controller does.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress,
                                                                            ActionBy,
                                                                            MenuCode,
                                                                            WinUserName,
                                                                            IsAuditingDataEnabled);

                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overrides any MasterRequestCode in the body: a PUT to id 7 with a
                // body code of 3 saves request 7. The id is also passed as the second argument,
                // which is what separates this call from Post's one-argument save.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SaveSocialCareRequest(value,
                                                        id).ConfigureAwait(false);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfSocialCareRequestSaveDto value)
        {
            // Filled before the try with Create options and controlStamps set to false; an
            // exception from it is not turned into a GetProblem response.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy,
                                                                   ActionDate,
                                                                   CreateModifyDto.FillOptions.Create),
                                     controlStamps: false);

            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress,
                                                                            ActionBy,
                                                                            MenuCode,
                                                                            WinUserName,
                                                                            IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                // Called without an id, unlike the save in Put.
                await _appService.SaveSocialCareRequest(value).ConfigureAwait(false);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // Delete has no DTO to audit, so only the log and mail data are prepared; ActionBy
                // is passed to Remove directly.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress,
                                                                            ActionBy,
                                                                            MenuCode,
                                                                            WinUserName,
                                                                            IsAuditingDataEnabled);

                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                await _appService.Remove(id, ActionBy).ConfigureAwait(false);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetEmpDataBySocialCareTypeCode))]
        public async Task<IActionResult> GetEmpDataBySocialCareTypeCode(int employeeCode, int socialCareTypeCode, int? masterRequestCode, int year)
        {
            try
            {
                // All four values come from the query; masterRequestCode may be absent and reaches
                // the service as null, while employeeCode, socialCareTypeCode and year are
                // non-nullable.
                var employeeData = _appService.GetEmpDataBySocialCareTypeCode(employeeCode, socialCareTypeCode, masterRequestCode, year);
                return GetOk(employeeData);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
