/*
 * Provides the mobile endpoints for maintenance requests, passing each operation to
 * IMaintenanceRequestAppService. Reads take a route id or a search DTO and return the service
 * result through GetOk; none of the four read calls is awaited here. Writes put LogData, with menu
 * value 113 and the mobile user name, and SendMailData on the service, then call Add, Edit or
 * Remove. Each action's try block sends exceptions to the awaited GetProblem.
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
    public class MaintenanceRequestController : WorkflowBaseController
    {
        private readonly IMaintenanceRequestAppService _appService;
        public MaintenanceRequestController(IMaintenanceRequestAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        // GET: workflow/MaintenanceRequest/GetMaintenanceRequest
        [HttpGet]
        public IActionResult GetMaintenanceRequest()
        {
            // Always returns the constant 1; it has no authorization attribute and uses no
            // service.
            return GetOk(1);
        }
        // POST: workflow/MaintenanceRequest/SearchMaintenanceRequest
        [DALTATOAuthorizationAction]
        [HttpPost("SearchMaintenanceRequest")]
        public async Task<IActionResult> SearchMaintenanceRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        //GET: workflow/MaintenanceRequest/GetDetails/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails and GetById are not awaited here, unlike the matching actions in the
                // general and introduction letter controllers, so GetOk gets their return values
                // directly.
                var result = _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: workflow/MaintenanceRequest/GetWithOutSigById/{id}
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
        // GET: workflow/MaintenanceRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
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
        /// <summary>
        /// The authorization attribute sits above the route comment but still applies to Put; the
        /// same holds for Post and Delete below.
        /// </summary>
        [DALTATOAuthorizationAction]
        // PUT: workflow/MaintenanceRequest/{id}
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfMaintenancesRequestSaveDto value)
        {
            // Edit audit fields are filled outside the try, so a null body or any failure here
            // skips GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                CreateModifyDto.FillOptions.Modify));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    113, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                // The route id overrides the body's MasterRequestCode, and IsFromMobile is forced
                // to true before Edit runs.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;

                await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        // POST: workflow/MaintenanceRequest/Post
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMaintenancesRequestSaveDto value)
        {
            // Creation audit uses FillOptions.None and false instead of the edit variant; like
            // Put, it runs before the try.
            value.SetAuditProperties(
                CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                    CreateModifyDto.FillOptions.None), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    113, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                value.IsFromMobile = true;
                // Add receives the DTO with the audit fields and IsFromMobile already set above.
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [DALTATOAuthorizationAction]
        // DELETE: workflow/MaintenanceRequest/{id}
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    113, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);

                // Remove gets only the route id and ActionBy; no DTO or audit properties are built
                // for deletion.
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
