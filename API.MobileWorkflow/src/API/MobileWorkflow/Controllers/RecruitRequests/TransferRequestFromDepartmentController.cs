/*
 * Mobile endpoints for requests to transfer from a department: search, view, create, edit, delete,
 * and a position-condition lookup, all delegated to ITransferRequestFromDepartmentService. Every
 * action except the bare GET has DALTATOAuthorizationAction and maps exceptions through the base
 * GetProblem. Create and edit both call SaveTransferRequestFromDepartment with the current user
 * rather than an id, so for edits the request id travels only inside the DTO's MasterRequestCode.
 * Write actions set the service's LogData and SendMailData first, and the read calls are
 * synchronous.
 */
using API.MobileWorkflow.Controllers;
using BLL.Workflow._IAppServices.RecruitRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;
using DAL.Workflow;

namespace API.MobileWorkflow.Controllers.RecruitRequests
{

    public class TransferRequestFromDepartmentController : WorkflowBaseController
    {
        /// <summary>
        /// All actions share this service, and write actions assign its LogData and SendMailData
        /// just before calling it.
        /// </summary>
        private readonly ITransferRequestFromDepartmentService _appService;
        public TransferRequestFromDepartmentController(ITransferRequestFromDepartmentService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This action needs no authorization attribute and returns the constant 1 without touching
        /// the service.
        /// </summary>
        [HttpGet]
        public IActionResult GetTransferRequestFromDepartment()
        {
            return GetOk(1);
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchTransferRequestFromDepartment")]
        public async Task<IActionResult> SearchTransferRequestFromDepartment([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll is called synchronously, and the search body is passed on without adding
                // ActionBy.
                PagingResult<TransferRequestOutPutGridDto> data = _appService.GetAll(search);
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
                WfTransferRequestOutPutDto data = _appService.GetDetails(id);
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
                // GetWithOutSigById takes the same int id as Get; the two differ only in which
                // service method they call.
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
                var data = _appService.GetById(id);
                return GetOk(data);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfTransferRequestSaveDto value)
        {

            try
            {

                // Unlike the other controllers, the DTO is marked and stamped inside the try block
                // here, so failures in these steps also reach GetProblem.
                value.IsFromMobile = true;
                // MasterRequestCode is the only way the route id reaches the save, because the
                // second argument below is ActionBy.
                value.MasterRequestCode = id;
                value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
                // The constant 335 is passed by every write action in this controller.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 335, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Put makes the same call as Post; the only DTO differences are MasterRequestCode
                // and the Modify audit option.
                await _appService.SaveTransferRequestFromDepartment(value, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfTransferRequestSaveDto value)
        {
            // Audit fields are stamped before the try block, with the same extra false argument as
            // the financial payment Post.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 335, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                // MasterRequestCode is not set here, so it keeps whatever value the body carried.
                await _appService.SaveTransferRequestFromDepartment(value, ActionBy);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 335, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The removal is awaited, so OK follows only a removal that completed without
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
        [Route("GetPositionConditionRead")]
        public async Task<IActionResult> GetPositionConditionRead(string positionCode, int? masterRequestCode)
        {
            try
            {
                // positionCode and the optional masterRequestCode come from the query string, and
                // a missing masterRequestCode reaches the service as null.
                var value = _appService.GetPositionConditionRead(positionCode, masterRequestCode);
                return GetOk(value);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
