/*
 * Serves the mobile penalty request endpoints: search, detail lookups, create, edit, delete,
 * cancel and an employee's penalty history, each delegating to the injected
 * IPenaltyRequestAppService. Write actions follow one sequence: stamp audit properties from
 * ActionBy and ActionDate, assign LogData and SendMailData onto the shared service with the fixed
 * code 124, flag the DTO as coming from mobile, then call the service. Every action except
 * GetPenaltyRequest wraps its work in try/catch and returns the awaited GetProblem result on any
 * exception. The ApiController attribute makes complex parameters bind from the body and simple
 * ones from route or query by default.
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
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class PenaltyRequestController : WorkflowBaseController
    {
        private readonly IPenaltyRequestAppService _appService;

        public PenaltyRequestController(IPenaltyRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Has no DALTATOAuthorizationAction attribute and no route template of its own. It always
        /// answers with the constant 1 through GetOk.
        /// </summary>
        [HttpGet]
        public IActionResult GetPenaltyRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchPenaltyRequest")]
        public async Task<IActionResult> SearchPenaltyRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Overwrites any SrchUserId the client sent with the caller's ActionBy, so the
                // service receives the base controller's user id and never a client-supplied one.
                search.SrchUserId = ActionBy;
                // GetAll is called synchronously; the method is async only because of the await in
                // the catch.
                var list = _appService.GetAll(search);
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
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // GetDetails here and GetById in the next action are separate awaited service
                // calls keyed by the same long id.
                var result = await _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                var result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, PenaltyRequestDto value)
        {
            // Audit stamping runs before the try block, so an exception it throws is not converted
            // by GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // 124 is the fixed code every write action in this controller passes to
                // CreateLogData. The log and mail data are assigned on the shared service before
                // the save call below.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 124, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overwrites PenaltyRequestCode in the body. It is also passed as
                // SavePenaltyRequest's second argument, which is the only difference from Post's
                // call to the same method.
                value.PenaltyRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SavePenaltyRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] PenaltyRequestDto value)
        {
            // Uses SetAuditProperties with FillOptions.Create, where Put uses
            // SetEditAuditProperties with FillOptions.Modify. Like Put, this runs outside the try.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 124, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                await _appService.SavePenaltyRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 124, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives ActionBy alongside the id, so the deleting user comes from the
                // base controller, not the request.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 124, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // CancelRequest is not awaited and its result is not used. The response is OK once
                // the call returns without throwing.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeePenaltyHistory")]
        public async Task<IActionResult> GetEmployeePenaltyHistory(int employeeCode, Byte? period, Int16? year)
        {
            try
            {
                // Unlike the write actions, logging here uses MenuCode and WinUserName instead of
                // 124 and MobileUserName, and no SendMailData is set.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                var model = _appService.GetEmployeePenaltyHistory(employeeCode, period, year);
                return GetOk(model);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
