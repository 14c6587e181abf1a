/*
 * Handles vehicle requests from mobile clients by passing each HTTP action through to an injected
 * IVehicleRequestAppService. Searches overwrite SrchUserId with the caller's ActionBy, and the id
 * lookups forward the route id unchanged. Edits, creates and deletes follow a fixed order: audit
 * properties are stamped on the DTO, LogData and SendMailData are set on the service, IsFromMobile
 * is raised, and then Edit, Add or Remove runs. Each action catches any exception and answers with
 * GetProblem; success is returned through GetOk.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Newtonsoft.Json;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    public class VehicleRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The single service behind all actions. Because LogData and SendMailData are properties
        /// on it, each write must assign them before making its service call.
        /// </summary>
        private readonly IVehicleRequestAppService _appService;
        /// <summary>
        /// The base controller receives configuration and integrationManager and exposes ActionBy,
        /// ActionDate, IPAddress and the header flags read here.
        /// </summary>
        public VehicleRequestController(IVehicleRequestAppService appService, IConfiguration configuration,
          IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public IActionResult GetVehicleRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchVehicleRequest")]
        public async Task<IActionResult> SearchVehicleRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                search.SrchUserId = ActionBy;
                // The search result is forwarded to GetOk exactly as GetAll returns it, with no
                // await; the id lookups below follow the same pattern.
                var pagingResult = _appService.GetAll(search);
                return GetOk(pagingResult);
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
                // This lookup and the two that follow share the int id route value; only the
                // service method chosen differs between them.
                var result = _appService.GetDetails(id);
                return GetOk(result);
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
                var result = _appService.GetWithOutSigById(id);
                return GetOk(result);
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
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfVehiclesRequestSaveDto value)
        {
            // Modify audit properties come from ActionBy and ActionDate before the service state
            // is prepared.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // All three writes here pass the constant 146 to CreateLogData, next to IPAddress,
                // ActionBy, the mobile user name and the auditing flag.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 146, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces the body's MasterRequestCode, so PUT /3 always sends 3 to
                // Edit.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                // CreatedBy and ModifiedBy are both forced to ActionBy after the audit call,
                // overriding whatever it or the client had set.
                value.CreatedBy = ActionBy;
                value.ModifiedBy = ActionBy;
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
        public async Task<IActionResult> Post([FromBody] WfVehiclesRequestSaveDto value)
        {
            // Create audit properties are stamped with the extra false argument. Unlike Put,
            // nothing else on the DTO except IsFromMobile is changed before Add.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create),false);

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 146, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 146, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Deletion passes only the route id and ActionBy to Remove.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
