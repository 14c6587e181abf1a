/*
 * Exposes medical inquiry requests to the mobile workflow client over HTTP. Each endpoint hands
 * its work to one injected application service and wraps the result with GetOk, or with GetProblem
 * when the code inside the try throws. Read endpoints pass the route id or the search body
 * straight through. Write endpoints first stamp audit fields on the incoming DTO. They then assign
 * LogData and SendMailData on the service, and only after that call Add, Edit or Remove, so the
 * service holds the current call's log and mail settings.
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

using DAL.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;

namespace API.MobileWorkflow.Controllers
{
    public class MedicalInquiryRequestController : WorkflowBaseController
    {
        #region Fields

        /// <summary>
        /// Holds all request logic; the write actions overwrite its LogData and SendMailData
        /// properties on every call before using it.
        /// </summary>
        private readonly IMedicalInquiryRequestAppService _appService;

        #endregion

        /// <summary>
        /// Configuration and the integration manager go to the base controller; only the app
        /// service is kept here.
        /// </summary>
        public MedicalInquiryRequestController(
          IMedicalInquiryRequestAppService appService
               , Microsoft.Extensions.Configuration.IConfiguration configuration
               , IIntegrationManagerForCore integrationManager
          ) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Methods

        // POST: api/Workflows/MedicalInquiryRequest/SearchMedicalInquiryRequest
        [HttpPost, Route("SearchMedicalInquiryRequest")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Databinding_Searching)]
        public async Task<IActionResult> SearchMedicalInquiryRequest([FromBody] RequestSearchDto search)
        {
            // No fields are set on the search DTO here, so GetAll receives the paging and filter
            // values exactly as the client sent them.
            try
            {
                PagingResult<WfMedicalInquiryRequestOutPutGridDto> result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Workflows/MedicalInquiryRequest/GetDetails/5
        [HttpGet, Route("GetDetails/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetDetails(int id)
        {
            // This read and the two below call the service synchronously; the method is async only
            // so the catch block can await GetProblem.
            try
            {
                WfMedicalInquiryRequestOutPutDto requestDetails = _appService.GetDetails(id);
                return GetOk(requestDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Workflows/MedicalInquiryRequest/GetWithOutSigById/5
        [HttpGet, Route("GetWithOutSigById/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                WfMasterRequestDto masterRequest = _appService.GetWithOutSigById(id);
                return GetOk(masterRequest);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        //GET: api/Workflows/MedicalInquiryRequest/5
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var medicalInquiryRequest = _appService.GetById(id);
                return GetOk(medicalInquiryRequest);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // PUT: api/Workflows/MedicalInquiryRequest/5
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Editing)]
        public async Task<IActionResult> Put(int id, WfMedicalInquiryContractRequestSaveDto value)
        {
            // Audit stamping runs before the try block, so an exception here is not turned into a
            // GetProblem response. ActionBy and ActionDate come from the base controller, combined
            // with the Modify fill option.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // Edit takes only the DTO, so these two properties carry the client IP, acting
                // user, form id, mobile user name, auditing flag and mail flags to the service.
                // They must be assigned before Edit runs.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Medical_Inquiry_Contract_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overwrites any MasterRequestCode sent in the body, so the URL
                // decides which request is edited.
                value.MasterRequestCode = id;
                // Marks the save as coming from the mobile API; Post sets the same flag before
                // Add.
                value.IsFromMobile = true;
                await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: api/Workflows/MedicalInquiryRequest
        [HttpPost]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Adding)]
        public async Task<IActionResult> Post([FromBody] WfMedicalInquiryContractRequestSaveDto value)
        {
            // As in Put, the audit fields are stamped outside the try, here with the Create fill
            // option.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Medical_Inquiry_Contract_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // DELETE: api/Workflows/MedicalInquiryRequest/5
        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Deleting)]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Medical_Inquiry_Contract_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove gets only the id and the acting user, so no DTO is stamped or flagged as
                // mobile for deletes.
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
