/*
 * Exposes the air ticket request workflow over HTTP: search, detail and single-record reads,
 * create, update, delete, cancel, and a query of consumed requests per employee. Each action
 * forwards to one injected IAirTicketRequestAppService. Exceptions from the service call are
 * caught and returned through the base GetProblem, and successful results go through GetOk. Write
 * actions first assign LogData and SendMailData on the service, built from base-controller values,
 * and only then call it. Create and update share SaveAirTicketRequest and differ only in its
 * second argument.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DALTATO.Integration;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow;
using static BLL.Workflow._IAppServices.ISendMailData;


namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class AirTicketRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Write actions set LogData and SendMailData on this instance right before each call to
        /// it.
        /// </summary>
        private readonly IAirTicketRequestAppService _appService;
        public AirTicketRequestController(IAirTicketRequestAppService appService,
                                  IConfiguration configuration,
                                  IIntegrationManagerForCore integrationManager)
                            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Search
       
        /// <summary>
        /// The route template is the method name via nameof, so renaming the method changes its
        /// URL; the search criteria are read from the JSON body.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(SearchAirTicketRequest))]
        public async Task<IActionResult> SearchAirTicketRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                var getAll = _appService.GetAll(search);

                return GetOk(getAll);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }                              

        #endregion

        #region Details      
        /// <summary>
        /// Route is GetDetails/{id}; a non-numeric id fails int binding, and under ApiController
        /// that returns a 400 before the action runs.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetDetails)+"/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Calls the service's GetDetails, a different call from the GetById used by the
                // plain Get action for the same id.
                var getDetails = await _appService.GetDetails(id);

                return GetOk(getDetails);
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
                var getById = await _appService.GetById(id);

                return GetOk(getById);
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
        public async Task<IActionResult> Put(int id, AirTicketRequestDto value)
        {
            // Runs before the try block, so GetProblem does not handle exceptions from this audit
            // stamping.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // Both properties are assigned before the save so the service has them during this
                // call; the third argument is 66 in every write action of this controller.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 66, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overwrites any code sent in the body, e.g. PUT .../7 with a body
                // code of 9 hands the service a DTO with code 7.
                value.AirTicketRequestCode = id;
                // Set to true on both the create and update paths here.
                value.IsFromMobile = true;
                await _appService.SaveAirTicketRequest(value, id);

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
        public async Task<IActionResult> Post([FromBody] AirTicketRequestDto value)
        {
            // Create stamps the creation audit fields where Put uses the edit variant; like Put,
            // this runs outside the try block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 66, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                value.IsFromMobile = true;
                // Passes 0 where Put passes the route id; the body's AirTicketRequestCode is left
                // as sent.
                await _appService.SaveAirTicketRequest(value, 0);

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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 66, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The acting user is passed along with the id; no DTO is involved.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

        #region Cencel Request
        /// <summary>
        /// id has no source attribute, so under ApiController it binds from the query string, e.g.
        /// CancelRequest?id=12; a missing id binds as 0.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpPost]
        [Route(nameof(CancelRequest))]
        public async Task<IActionResult> CancelRequest(int id)
        {
            try
            {
        
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 66, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                                  
                // Passes the acting user and the action date along with the id.
                _appService.CancelRequest(id, ActionBy, ActionDate);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion


        #region GetConsumedAirTicketRequest
        /// <summary>
        /// employeeCode and ticketFromDate come from the query string; a ticketFromDate that cannot
        /// be parsed as a DateTime fails binding with a 400 before the action runs.
        /// </summary>
        [SharedKernel.Global.Filters.DALTATOAuthorizationAction]
        [HttpGet]
        [Route(nameof(GetConsumedAirTicketRequest))]
        public async Task<IActionResult> GetConsumedAirTicketRequest(int employeeCode, DateTime ticketFromDate)
        {
            try
            {
                var getAll = _appService.GetConsumedAirTicketRequest(employeeCode, ticketFromDate);

                return GetOk(getAll);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion

    }
}
