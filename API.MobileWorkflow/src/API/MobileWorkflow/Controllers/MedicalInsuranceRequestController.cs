/*
 * Serves medical insurance requests to the mobile workflow client. Each HTTP call goes to one
 * injected application service and returns GetOk on success, or GetProblem when code inside the
 * try throws. Searches are narrowed on the server side by overwriting the user and request type on
 * the search DTO. Create and update both go through SaveMedicalInsuranceRequest, which receives
 * the route id from Put and 0 from Post as its second argument. Every write assigns LogData and
 * SendMailData on the service before calling it.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Models.Workflow;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using DALTATO.ExtensionMethods.Paging;
using System;
using System.Net;
using System.Threading.Tasks;
using Models.Workflow.AdministrativeRequests.Dto;
using DAL.Workflow;

namespace API.MobileWorkflow.Controllers
{
    public class MedicalInsuranceRequestController : WorkflowBaseController
    {
        #region Fields

        /// <summary>
        /// Shared by all actions; the write actions replace its LogData and SendMailData on every
        /// call before invoking it.
        /// </summary>
        private readonly IMedicalInsuranceRequestAppService _appService;

        #endregion

        public MedicalInsuranceRequestController(
          IMedicalInsuranceRequestAppService appService
               , Microsoft.Extensions.Configuration.IConfiguration configuration
               , IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Methods

        // POST: api/Workflows/MedicalInsuranceRequest/SearchMedicalInsuranceRequest
        [HttpPost, Route("SearchMedicalInsuranceRequest")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Databinding_Searching)]
        public async Task<IActionResult> SearchMedicalInsuranceRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The user filter is taken from ActionBy, replacing whatever the client put in the
                // body.
                search.SrchUserId = ActionBy;
                // The request type is fixed to the medical insurance system code, whatever the
                // body sent. Together with the line above, the same RequestSearchDto shape can
                // serve other request kinds.
                search.SrchRequestType = SystemCode.MedicalInsuranceRequest;
                PagingResult<MedicalInsuranceRequestOutPutGridDto> result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Workflows/MedicalInsuranceRequest/GetDetails/5
        [HttpGet, Route("GetDetails/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails and GetById are awaited here, so a faulted task throws at the await
                // inside the try and still reaches GetProblem.
                var requestDetails = await _appService.GetDetails(id);
                return GetOk(requestDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Workflows/MedicalInsuranceRequest/GetWithOutSigById/5
        [HttpGet, Route("GetWithOutSigById/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // GetWithOutSigById is synchronous and hands back the master request DTO directly.
                WfMasterRequestDto request = _appService.GetWithOutSigById(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        //GET: api/Workflows/MedicalInsuranceRequest/5
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var request = await _appService.GetById(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // PUT: api/Workflows/MedicalInsuranceRequest/5
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Editing)]
        public async Task<IActionResult> Put(int id, WfMedicalInsuranceRequestSaveDto value)
        {
            // Stamped outside the try, so a failure here bypasses GetProblem. The Modify fill
            // option is used with the caller and date from the base controller.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.MedicalInsuranceRequestDetails, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id is written into MasterRequestCode and also passed as the second
                // argument to the save call. Both therefore carry the same value, e.g. PUT .../7
                // gives MasterRequestCode 7 and id 7.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                // The log and mail properties set above must already be assigned when this call
                // starts, since the save method receives only the DTO and the id.
                await _appService.SaveMedicalInsuranceRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: api/Workflows/MedicalInsuranceRequest
        [HttpPost]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Adding)]
        public async Task<IActionResult> Post([FromBody] WfMedicalInsuranceRequestSaveDto value)
        {
            // Create audit fields are stamped before the try, with the same outcome on failure as
            // in Put.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.MedicalInsuranceRequestDetails, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // 0 is passed where Put passes the route id; MasterRequestCode is left as the body
                // sent it.
                await _appService.SaveMedicalInsuranceRequest(value, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // DELETE: api/Workflows/MedicalInsuranceRequest/5
        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Deleting)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.MedicalInsuranceRequestDetails, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove gets only the id and the acting user, so deletes have no DTO stamping or
                // mobile flag.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        #endregion
    }
}
