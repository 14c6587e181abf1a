/*
 * Exposes financial payment HR requests to the mobile workflow by forwarding each HTTP action to
 * one injected service. Each action returns GetOk with the service's result, or GetProblem when an
 * exception is caught. Create, edit and delete first set LogData and SendMailData on that service,
 * using the constant 399 for the log data. Post and Put also mark the dto as coming from mobile
 * and fill audit fields from ActionBy and ActionDate. Unlike the bonus controller, adding and
 * editing are separate service calls, and the search does not replace the caller id in the search
 * dto.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class FinancialPaymentHrRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Shared by the actions. The write actions assign its LogData and SendMailData just before
        /// each Add, Edit or Remove call.
        /// </summary>
        private readonly IFinancialPaymentHrRequestAppService _appService;

        public FinancialPaymentHrRequestController(IFinancialPaymentHrRequestAppService appService, IConfiguration configuration,IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns GetOk(1) without calling the service, and has no DALTATOAuthorizationAction
        /// attribute.
        /// </summary>
        [HttpGet]
        public IActionResult GetFinancialPaymentHrRequest()
        {
            return GetOk(1);
        }


        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchFinancialPaymentHrRequest")]
        public async Task<IActionResult> SearchFinancialPaymentHrRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search dto is passed on exactly as posted, with no SrchUserId taken from
                // ActionBy, and GetAll is called synchronously.
                PagingResult<FinancialPaymentHrRequestOutPutGridDto> outputDto = _appService.GetAll(search);
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                var outputDto = await _appService.GetDetails(id);

                return GetOk(outputDto);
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
                // GetWithOutSigById is called without await, and whatever it returns goes straight
                // to GetOk.
                var outputDto = _appService.GetWithOutSigById(id);

                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var outputDto = await _appService.GetById(id);
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }




        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfFinancialPaymentHrRequestSaveDto value)
        {
            // MasterRequestCode is taken from the route id, replacing any body value. This step
            // and the audit fill run outside the try block, so their exceptions skip GetProblem.
            value.MasterRequestCode = id;
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 399, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // Edit receives only the dto, so the route id reaches the service only through the
                // MasterRequestCode set above.
                await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }





        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfFinancialPaymentHrRequestSaveDto value)
        {
            // Create audit fields are set outside the try block, while IsFromMobile is set inside
            // it before Add.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 399, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                // Add gets the dto with its body MasterRequestCode untouched, since this action
                // has no route id to copy in.
                await _appService.Add(value);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 399, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives the route id and ActionBy. The log data set just above uses 399,
                // the same constant as Post and Put.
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
        [Route("GetFinancialPaymentHrRequestTrak")]
        public async Task<IActionResult> GetFinancialPaymentHrRequestTrak()
        {
            try
            {
                // Takes no input from the request. The service is called synchronously and its
                // result is returned as is.
                var outputDto = _appService.GetFinancialPaymentHrRequestTrak();
                return GetOk(outputDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
