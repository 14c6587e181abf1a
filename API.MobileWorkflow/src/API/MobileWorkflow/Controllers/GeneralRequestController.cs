/*
 * Serves search, read, create, edit and delete endpoints for general requests from the mobile
 * client, passing every operation to IGeneralRequestAppService. Reads pass the route id or search
 * DTO to the service and wrap the result with GetOk. Writes first set LogData and SendMailData on
 * the service, then call Add, Edit or Remove. All three write actions log under the same menu
 * value 197, with the mobile user name from HeaderData. Any exception thrown inside a try block
 * becomes the response by awaiting GetProblem.
 */
using System;
using System.Net;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using SharedKernel.Global.Filters;
using Microsoft.Extensions.Configuration;
using System.Threading.Tasks;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using DAL.Workflow;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    public class GeneralRequestController:WorkflowBaseController
    {
        private readonly IGeneralRequestAppService _appService;
        public GeneralRequestController(IGeneralRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        // GET: workflow/GeneralRequest/GetGeneralRequest
        [HttpGet]
        public IActionResult GetGeneralRequest()
        {
            // Carries no DALTATOAuthorizationAction attribute and never touches the service; it
            // always answers with the constant 1.
            return GetOk(1);
        }
        // POST: workflow/GeneralRequest/SearchGeneralRequest
        [DALTATOAuthorizationAction]
        [HttpPost("SearchGeneralRequest")]
        public async Task<IActionResult> SearchGeneralRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                // GetAll is called without await, so GetOk receives its return value as is;
                // exceptions thrown during the call still reach the catch.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        //GET: workflow/GeneralRequest/GetDetails/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Unlike GetWithOutSigById below, GetDetails and GetById are awaited and typed as
                // WfMasterRequestDto.
                WfMasterRequestDto result = await _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: workflow/GeneralRequest/GetWithOutSigById/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("GetWithOutSigById/{id}")]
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
        // GET: workflow/GeneralRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                WfMasterRequestDto result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        // PUT: workflow/GeneralRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfGeneralRequestSaveDto value)
        {
            // Edit audit fields are filled before the try block, so an exception here, such as a
            // null body, does not go through GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                CreateModifyDto.FillOptions.Modify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    197, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                // The route id replaces any MasterRequestCode in the body, so the URL decides
                // which record Edit receives.
                value.MasterRequestCode = id;
                // IsFromMobile is forced to true here and in Post, so a client cannot send false
                // through these endpoints.
                value.IsFromMobile = true;
                await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

       
        // POST: workflow/GeneralRequest/Post
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfGeneralRequestSaveDto value)

        {
            // Post fills creation audit fields with FillOptions.None and false, while Put uses
            // SetEditAuditProperties with FillOptions.Modify; like Put, this runs outside the try.
            value.SetAuditProperties(
                CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                    CreateModifyDto.FillOptions.None), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    197, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                value.IsFromMobile = true;
                
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        
        // DELETE: workflow/GeneralRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    197, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);

                // Remove takes the id and the acting user directly instead of an audit DTO; the
                // same LogData and SendMailData setup as in Put and Post comes first.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
