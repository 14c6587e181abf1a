/*
 * Exposes residence requests to the mobile workflow over HTTP. Each action forwards to the
 * injected IResidenceRequestAppService and returns the result through the base controller's GetOk;
 * any exception goes to the awaited GetProblem instead. Post, Put and Delete assign LogData and
 * SendMailData on the app service field before they call Add, Edit or Remove, so those calls run
 * with the current user's audit and mail settings. Post and Put also stamp audit fields on the DTO
 * first. The read and lookup actions pass their parameters straight through, and several of them
 * call the service synchronously.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using DAL.Workflow;
using DALTATO.Integration;
using SharedKernel.Global.Filters;
using Models.Workflow;
using System;
using Models.Workflow.AdministrativeRequests.Dto;
using DALTATO.ExtensionMethods.Paging;
using System.Net;
using Microsoft.Extensions.Configuration;
using Models.Workflow.BasicData.Dto;


namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// ActionBy, ActionDate, IPAddress, HeaderData, IsSendMail, IsGeneralPassword and
    /// IsAuditingDataEnabled are not declared here, so they come from WorkflowBaseController, which
    /// also receives the configuration and integration manager.
    /// </summary>
    public class ResidenceRequestController : WorkflowBaseController
    {
        private readonly IResidenceRequestAppService _appService;
        public ResidenceRequestController(IResidenceRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchResidenceRequest")]
        public async System.Threading.Tasks.Task<IActionResult> SearchResidenceRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll is not awaited, so its return value goes to GetOk as it is. Only an
                // exception thrown during this call reaches the catch.
                var response = _appService.GetAll(search);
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
                WfResidenceRequestOutPutDto response = await _appService.GetDetails(id);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetWithOutSigById/{id}")]
        public async System.Threading.Tasks.Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // Unlike GetDetails and Get, this service call is synchronous, so the action's
                // await only happens on the GetProblem path.
                var response = _appService.GetWithOutSigById(id);
                return GetOk(response);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async System.Threading.Tasks.Task<IActionResult> Get(int id)
        {
            try
            {
                WfResidenceRequestOutPutDto response = await _appService.GetById(id);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpPut("{id}"), DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Put(int id, WfResidenceRequestSaveDto value)
        {
            // The audit stamping sits outside the try, so an exception thrown here skips
            // GetProblem and propagates out of the action.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // The log data records the caller's IP, the acting user, the ResidenceRequests
                // menu id and the mobile user name from the headers. Post and Delete build it the
                // same way.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResidenceRequests, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overwrites any MasterRequestCode sent in the body, so the request
                // named in the URL is the one edited.
                value.MasterRequestCode = id;
                // Flags the save as coming from the mobile API, as Post also does before Add.
                value.IsFromMobile = true;
                await _appService.Edit(value);
                // The payload is the HttpStatusCode value OK itself, handed to GetOk.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpPost, DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Post([FromBody] WfResidenceRequestSaveDto value)
        {
            // Create uses SetAuditProperties with the default fill options, while edit passes
            // FillOptions.Modify.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResidenceRequests, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Unlike Put, no request code is assigned here; Add receives the body as sent.
                value.IsFromMobile = true;
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpDelete("{id}"), DALTATOAuthorizationAction]
        public async System.Threading.Tasks.Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ResidenceRequests, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives the acting user alongside the id. No request body is read for a
                // delete.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// This action and the three lookups below carry no DALTATOAuthorizationAction attribute,
        /// unlike the request actions above.
        /// </summary>
        [HttpPost, Route("GetEmployeeByDivisionAndResidenceType")]
        public async System.Threading.Tasks.Task<IActionResult> GetEmployeeByDivisionAndResidenceType([FromBody] SearchEmployeeResidenceDto search)
        {
            try
            {
                // The current user ActionBy is passed along with the division and residence type
                // filter.
                var list = _appService.GetEmployeeByDivisionAndResidenceType(ActionBy, search);
                return GetOk(list);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet, Route("GetResidenceType")]
        public async System.Threading.Tasks.Task<IActionResult> GetResidenceType()
        {
            try
            {
                // This lookup takes no input, and its result goes to GetOk without being awaited.
                var list = _appService.GetResidenceType();
                return GetOk(list);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet, Route("GetTypeResidencyFees")]
        public async System.Threading.Tasks.Task<IActionResult> GetTypeResidencyFees()
        {
            try
            {
                // The method is GetTypeResidencyFee in the singular, while the route name is
                // plural.
                var list = _appService.GetTypeResidencyFee();
                return GetOk(list);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet, Route("GetTrackResidenceType")]
        public async System.Threading.Tasks.Task<IActionResult> GetTrackForResidenceType(int employeeCode, int residenceTypeCode)
        {
            try
            {
                // This is a synchronous call, so only an exception raised inside it reaches
                // GetProblem.
                var track = _appService.GetTrackForResidenceType(employeeCode, residenceTypeCode);
                return GetOk(track);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }

}
