/*
 * Mobile endpoints to search, view, create, edit and delete financial payment requests, and to
 * look up employee info, all backed by IFinancialPaymentRequestAppService. Every action except the
 * bare GET carries DALTATOAuthorizationAction and sends exceptions to the base GetProblem. Most
 * service calls here are awaited, but GetWithOutSigById and GetEmployeeInfoAndFoundationName are
 * called synchronously. Save and delete actions first set the service's LogData and SendMailData
 * from base-controller values. Creates and edits share SaveFinancialPaymentRequest and differ in
 * the id argument they pass.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Models;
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

namespace API.MobileWorkflow.Controllers.FinancialRequests
{

    public class FinancialPaymentRequestController : WorkflowBaseController
    {
        private readonly IFinancialPaymentRequestAppService _appService;
        public FinancialPaymentRequestController(IFinancialPaymentRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This is an unguarded endpoint that returns the constant 1 without calling the service.
        /// </summary>
        [HttpGet]
        public IActionResult GetFinancialPaymentRequest()
        {
            return GetOk(1);
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchFinancialPaymentRequest")]
        public async Task<IActionResult> SearchFinancialPaymentRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body goes to the service as received; ActionBy is not written into
                // it.
                PagingResult<WfFinancialPaymentRequestOutPutGridDto> data = await _appService.GetAll(search);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                WfFinancialPaymentRequestOutPutDto data = await _appService.GetDetails(id);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // This call is made without await, unlike the GetDetails and GetById calls in this
                // controller.
                var requestViewDto = _appService.GetWithOutSigById(id);
                return GetOk(requestViewDto);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var data = await _appService.GetById(id);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfFinancialPaymentRequestSaveDto value)
        {
            // Edit audit stamps use the Modify fill option and are applied before the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // The constant 396 is used in every write action of this controller.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 396, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id is copied into MasterRequestCode, so the saved request is the one
                // named in the URL.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                // The save receives the route id here, while Post passes 0 to the same method.
                await _appService.SaveFinancialPaymentRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfFinancialPaymentRequestSaveDto value)
        {
            // Create stamps come from the factory with its default option; the transfer
            // controller's Post passes the same extra false argument.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate), false);

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 396, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                // The id argument is 0 rather than the route id used in Put, and MasterRequestCode
                // keeps whatever value the body sent.
                await _appService.SaveFinancialPaymentRequest(value, 0);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 396, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The removal is awaited, so success is reported only after it finishes without
                // throwing.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeeInfo/{employeeCode}")]
        public async Task<IActionResult> GetEmployeeInfo(int employeeCode)
        {
            try
            {
                // The employeeCode from the route is passed straight to the service, which is
                // called synchronously.
                var employeeInfo = _appService.GetEmployeeInfoAndFoundationName(employeeCode);
                return GetOk(employeeInfo);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }



    }
}
