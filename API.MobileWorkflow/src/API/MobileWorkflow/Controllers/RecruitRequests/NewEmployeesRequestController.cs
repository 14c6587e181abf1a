/*
 * Serves the mobile client's HTTP endpoints for new-employee requests by passing each call to the
 * injected INewEmployeesRequestService and wrapping the outcome with GetOk. The read actions pass
 * straight through. The write actions first set LogData and SendMailData on the service from the
 * request headers, then call it, so those assignments must come before the save, remove or cancel
 * call. Exceptions raised inside each try block are turned into a response by the awaited
 * GetProblem. Post and Put share SaveNewEmployeesRequest and differ in the id they pass.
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
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers.RecruitRequests
{
    public class NewEmployeesRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The write actions assign LogData and SendMailData on this instance before each service
        /// call, so the service reads them as per-call state.
        /// </summary>
        private readonly INewEmployeesRequestService _appService;

        public NewEmployeesRequestController(
            INewEmployeesRequestService appService,
            IConfiguration configuration, IIntegrationManagerForCore integrationManager
            ) : base(configuration, integrationManager)
        {
            _appService = appService;
        }


        [HttpGet]
        public IActionResult GetNewEmployeesRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchNewEmployeesRequest")]
        public async Task<IActionResult> SearchNewEmployeesRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll runs synchronously. Only GetProblem is awaited, which is why the action
                // is async.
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
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                var result = _appService.GetDetails(id);
                return GetOk(result);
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
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, NewEmployeesRequestDto value)
        {
            // The audit fields are stamped with the Modify option outside the try block, so an
            // exception here does not go through GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // Post, Delete and CancelRequest build the log data with these same arguments,
                // including the fixed 138.
                _appService.LogData = HeaderData.CreateLogData(
                       IPAddress, ActionBy, 138,
                       HeaderData.MobileUserName, IsAuditingDataEnabled);

                // With no headers sent, the base class gives IsSendMail true and IsGeneralPassword
                // false.
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);


                // The route id overwrites any code in the body, so the record saved matches the
                // URL. It is also passed to the save as its id argument.
                value.NewEmployeesRequestCode = id;
                // Marks the request as mobile-originated before the service sees it.
                value.IsFromMobile = true;
                await _appService.SaveNewEmployeesRequest(value,id,ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] NewEmployeesRequestDto value)
        {
            // Uses the Create fill option where Put uses Modify. Like Put, this runs before the
            // try block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
           
            try
            {

                // Post passes 0 here, where Put passes the route id, so the shared save method
                // receives 0 for a new request.
                var id = 0;
             
                _appService.LogData = HeaderData.CreateLogData(
                       IPAddress, ActionBy, 138,
                       HeaderData.MobileUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                // The body's NewEmployeesRequestCode is left as sent, unlike Put, which overwrites
                // it.
                await _appService.SaveNewEmployeesRequest(value, id, ActionBy);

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
                // The log and mail data are set before Remove so the service has them when it
                // deletes.
                _appService.LogData = HeaderData.CreateLogData(
                      IPAddress, ActionBy, 138,
                      HeaderData.MobileUserName, IsAuditingDataEnabled);


                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Remove is awaited like SaveNewEmployeesRequest; CancelRequest is synchronous.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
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
                var result = _appService.GetWithOutSigById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(
                      IPAddress, ActionBy, 138,
                      HeaderData.MobileUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Unlike Remove, this call also receives ActionDate.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
