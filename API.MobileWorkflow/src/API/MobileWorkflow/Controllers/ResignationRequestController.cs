/*
 * Serves the mobile resignation-request endpoints: search, details, fetch by id, create, edit,
 * delete, cancel, and a vacation-balance lookup for a resignation date. Each action calls the
 * resignation app service, or the common workflow service for the balance, inside a try block, so
 * any exception becomes GetProblem's response. Put, Post, Delete and CancelRequest first assign
 * LogData and SendMailData on the injected service and answer with HttpStatusCode.OK through
 * GetOk. Create and edit share SaveResignationRequest and differ only in whether the route id is
 * passed.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Models.Workflow.AdministrativeRequests;
using DALTATO.Integration;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.ExtensionMethods;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using System.Net;
using Models.Workflow;
using System;
using Microsoft.Extensions.Configuration;


namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// ApiController returns an automatic 400 when model binding fails, before any action body
    /// runs, and infers body binding for complex DTO parameters such as Put's value.
    /// </summary>
    [ApiController]
    public class ResignationRequestController : WorkflowBaseController
    {
        private readonly IResignationRequestAppService _appService;
        /// <summary>
        /// Only GetEmployeeVacationBalanceForResignation uses this service; every other action goes
        /// through _appService.
        /// </summary>
        private readonly IWfCommonAppService _wfCommonAppService;
        public ResignationRequestController(IResignationRequestAppService appService, IWfCommonAppService wfCommonAppService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
            _wfCommonAppService = wfCommonAppService;
        }

        /// <summary>
        /// The criteria are posted in the body, and the PagingResult from GetAll is returned as is;
        /// GetAll runs synchronously, so only the error path awaits.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchResignationRequest")]
        public async System.Threading.Tasks.Task<IActionResult> SearchResignationRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                PagingResult<ResignationRequestGridDto> response = _appService.GetAll(search);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async System.Threading.Tasks.Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Details are fetched with ActionBy, so the result may depend on the calling user,
                // whereas Get by id does not pass it.
                ResignationRequestDto response = await _appService.GetDetails(id, ActionBy);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Get(int id)
        {
            try
            {
                ResignationRequestDto response = await _appService.GetById(id);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        /// <summary>
        /// The DTO binds from the body through ApiController inference even without FromBody, and
        /// the id in the URL decides which request is saved.
        /// </summary>
        [HttpPut("{id}"), DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Put(int id, ResignationRequestDto value)
        {
            // Audit fields are stamped outside the try block, so an exception here bypasses
            // GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResignationRequest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces the body's ResignationRequestCode and is also passed to
                // SaveResignationRequest, which distinguishes edit from create; Post calls the
                // same method without an id.
                value.ResignationRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SaveResignationRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpPost, DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Post([FromBody] ResignationRequestDto value)
        {
            // Create stamps audit fields with the default fill options, whereas Put uses
            // FillOptions.Modify. As in Put, this runs before the try, so a failure here is not
            // turned into a problem response.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate));
            try
            {
                // Logging and mail settings must be assigned on the service before the save, which
                // reads them.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResignationRequest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // IsFromMobile is forced on for every save from this controller, whatever the body
                // sent.
                value.IsFromMobile = true;
                await _appService.SaveResignationRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// Delete sets the same logging and mail context as the saves, then removes the request by
        /// route id with ActionBy; no DTO or audit stamp is involved.
        /// </summary>
        [HttpDelete("{id}"), DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResignationRequest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// The id is not marked FromRoute or FromBody, so under ApiController it binds from the
        /// query string.
        /// </summary>
        [HttpPost, Route("CancelRequest"), DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> CancelRequest(int id)
        {
            try
            {
                // Cancelling sets the same logging and mail context as the other writes, and the
                // call below passes ActionDate, so the cancellation time comes from the server
                // rather than the client.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResignationRequest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // CancelRequest is synchronous, so its exceptions reach the catch.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        /// <summary>
        /// employeeCode and requestDate bind from the query string; under ApiController a value
        /// that fails to parse yields a 400 before the action runs.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetEmployeeVacationBalanceForResignation")]
        public async System.Threading.Tasks.Task<IActionResult> GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            try
            {
                // The lookup goes to the common workflow service and sets no LogData or
                // SendMailData beforehand.
                var vacationBalance = _wfCommonAppService.GetEmployeeVacationBalanceForResignation(employeeCode, requestDate);
                return GetOk(vacationBalance);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

    }
}
