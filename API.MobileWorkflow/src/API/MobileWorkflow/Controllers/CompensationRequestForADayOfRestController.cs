/*
 * Provides search, read, create, update, delete and cancel endpoints for compensation requests for
 * a day of rest, all backed by the injected ICompensationDayOfRequestAppService. Put and Post
 * stamp audit fields on the DTO and set IsFromMobile, then both call SaveCompensationDayOfRequest.
 * Put also passes the route id; Post does not. Put, Post, Delete and CancelRequest assign log data
 * for the CompensationRequestsForADayOfRest table and mail settings to the service before calling
 * it. Exceptions inside each try block go to GetProblem, whose awaited result is returned.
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
    [ApiController]
    public class CompensationRequestForADayOfRestController : WorkflowBaseController
    {
        private readonly ICompensationDayOfRequestAppService _appService;
        public CompensationRequestForADayOfRestController(ICompensationDayOfRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns GetOk(1) without calling the service, and carries no DALTATOAuthorizationAction
        /// filter.
        /// </summary>
        [HttpGet]
        public IActionResult GetCompensationRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchCompensationRequestForADayOfRest")]
        public async Task<IActionResult> SearchCompensationRequestForADayOfRest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Any SrchUserId sent by the client is replaced with the caller's ActionBy before
                // the search runs.
                search.SrchUserId = ActionBy;
                // GetAll is called synchronously with the changed search, and its result goes
                // straight to GetOk.
                var items = _appService.GetAll(search);
                return GetOk(items);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // A fixed true argument is passed to GetDetails; Get below calls GetById with no
                // such flag.
                CompensationRequestForADayOfRestDto item = await _appService.GetDetails(id, true);
                return GetOk(item);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                CompensationRequestForADayOfRestDto item = await _appService.GetById(id);
                return GetOk(item);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(long id, [FromBody] CompensationRequestForADayOfRestDto value)
        {
            // Runs before the try block, so an exception while setting the modify audit fields
            // does not reach GetProblem. It uses FillOptions.Modify, where Post uses
            // NewCreateEnableModify.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.CompensationRequestsForADayOfRest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overrides any id in the body and is also passed as the second save
                // argument, so the DTO and the argument carry the same id.
                value.CompensationRequestForADayOfRestId = id;
                value.IsFromMobile = true;
                // Same save method as Post, but called with the id.
                await _appService.SaveCompensationDayOfRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] CompensationRequestForADayOfRestDto value)
        {
            // Stamps creation audit fields with FillOptions.NewCreateEnableModify before the try
            // block, so an exception here does not reach GetProblem.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, Models.Workflow.CreateModifyDto.FillOptions.NewCreateEnableModify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.CompensationRequestsForADayOfRest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // Called without an id, unlike the Put path.
                await _appService.SaveCompensationDayOfRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.CompensationRequestsForADayOfRest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives the caller's ActionBy together with the id.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.CompensationRequestsForADayOfRest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // CancelRequest is called without await and receives the caller and ActionDate; OK
                // is returned once the call returns.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [HttpGet]
        [Route("GetCompensationAllowanceTypeByDate")]
        public async Task<IActionResult> GetCompensationAllowanceTypeByDate(DateTime? requestDate, int? employeeCode)
        {
            try
            {
                var items = _appService.GetCompensationAllowanceTypeByDate(requestDate, employeeCode);
                return GetOk(items);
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
                // Synchronous read by int id through GetWithOutSigById, whereas Get and GetDetails
                // await their service calls.
                CompensationRequestForADayOfRestDto item = _appService.GetWithOutSigById(id);
                return GetOk(item);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
