/*
 * Handles change-employee-data requests over HTTP, forwarding search, detail and single-record
 * reads, create, update and delete to one injected IChangeEmployeeDataRequestAppService. Create
 * and update take a WfMasterRequestDto, stamp it with audit fields, flag it IsFromMobile and pass
 * it to SaveChangeEmployeeDataRequest. That call receives 0 on create and the route id on update.
 * Write actions assign LogData and SendMailData on the service first, and exceptions from the
 * service calls are returned through GetProblem.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.Employees.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;


namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class ChangeEmployeeDataRequestController : WorkflowBaseController
    {

        private readonly IChangeEmployeeDataRequestAppService _appService;
        public ChangeEmployeeDataRequestController(IChangeEmployeeDataRequestAppService appService,
                                                  IConfiguration configuration,
                                                  IIntegrationManagerForCore integrationManager)
                                          : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Search

        /// <summary>
        /// Returns the fixed value WfEnEmployeeDataType.AddChild without calling the service, with
        /// no try/catch and no DALTATOAuthorizationAction attribute, and adds no route segment of
        /// its own.
        /// </summary>
        [HttpGet]
        public IActionResult GetChangeEmployeeDataRequest()
        {
            return GetOk(WfEnEmployeeDataType.AddChild);
        }
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SearchChangeEmployeeDataRequest))]
        public async Task<IActionResult> SearchChangeEmployeeDataRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                var requests = _appService.GetAll(search);
                return GetOk(requests);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        #endregion

        #region Details
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetDetails) + "/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {

                // Awaits GetDetails, a different service call from the GetById used by Get below.
                var requestDetails = await _appService.GetDetails(id);

                return GetOk(requestDetails);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

        #region Get by id

        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var request = await _appService.GetById(id);

                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// value has no source attribute, but as a complex type under ApiController it is read from
        /// the request body.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfMasterRequestDto value)
        {

            // Runs outside the try block, so GetProblem does not see exceptions from this
            // stamping.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // Update takes its log menu code from Enums.Menu.ChangeEmployeeDataRequest,
                // whereas Post and Delete use the base MenuCode property.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Enums.Menu.ChangeEmployeeDataRequest, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);


                // The route id overrides any MasterRequestCode in the body, so the DTO given to
                // the service matches the URL.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SaveChangeEmployeeDataRequest(value, id);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

        #region Create
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMasterRequestDto value)
        {
            // Creation stamping passes false as an extra argument; like Put, it sits outside the
            // try block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create), false);

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                // 0 is passed here where Put passes the route id.
                await _appService.SaveChangeEmployeeDataRequest(value,0);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

        #region Delete
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Passes the acting user along with the id.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion


    }
}
