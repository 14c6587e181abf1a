/*
 * Handles business-card print requests: paged search, detail and single-request reads, add, edit
 * and delete, plus a list of card numbers, all delegating to the injected
 * IPrintBusinessCardRequestAppService. Reads call the service synchronously and pass the result to
 * GetOk. Writes stamp audit properties, assign LogData (fixed code 517) and SendMailData onto the
 * shared service, mark the DTO as from mobile, and then await the service. Any exception inside a
 * try block is returned through the awaited GetProblem. GetPrintBusinessCardRequest and
 * GetAllCardNo carry no DALTATOAuthorizationAction attribute, unlike the other actions.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class PrintBusinessCardRequestController : WorkflowBaseController
    {
        private readonly IPrintBusinessCardRequestAppService _appService;

        public PrintBusinessCardRequestController(IPrintBusinessCardRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public IActionResult GetPrintBusinessCardRequest()
        {
            // Always returns the constant 1 and has no route template of its own.
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchPrintBusinessCardRequest")]
        public async Task<IActionResult> SearchPrintBusinessCardRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body is passed unchanged, with no user id stamped on it, unlike the
                // penalty search. The result is a PagingResult page of grid DTOs.
                PagingResult<WfPrintBusinessCardRequestOutPutGridDto> list = _appService.GetAll(search);
                return GetOk(list);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails, GetWithOutSigById and GetById are three separate synchronous reads
                // keyed by the same int id. Which fields each one returns is decided by the
                // service.
                var requestDetails = _appService.GetDetails(id);
                return GetOk(requestDetails);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // Not awaited, like the other reads in this controller; the async signature exists
                // for the awaited GetProblem in the catch.
                var request = _appService.GetWithOutSigById(id);
                return GetOk(request);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var request = _appService.GetById(id);
                return GetOk(request);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfPrintBusinessCardRequestSaveDto value)
        {
            // Runs outside the try, so an exception from audit stamping is not handled by
            // GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // 517 is the fixed code each write action here passes to CreateLogData. Both
                // settings are assigned to the shared service before the Edit call.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 517, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id reaches Edit only through MasterRequestCode, overwriting any value
                // in the body.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfPrintBusinessCardRequestSaveDto value)
        {
            // The extra false argument to SetAuditProperties is not used by the penalty
            // controller's Post. As in Put, this runs before the try.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 517, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // Add is awaited after IsFromMobile is set, so the service sees the flag on every
                // request from this endpoint.
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 517, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The deleting user comes from ActionBy, not from the request.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [HttpGet]
        [Route("GetAllCardNo")]
        public async Task<IActionResult> GetAllCardNo()
        {
            try
            {
                // GetAllCardNo is called synchronously and its list is returned as is, with no
                // search or paging input.
                var list = _appService.GetAllCardNo();
                return GetOk(list);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
