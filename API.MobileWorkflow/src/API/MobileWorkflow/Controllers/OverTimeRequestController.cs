/*
 * Exposes overtime requests to the mobile client: search, read, create, update, delete and cancel,
 * plus two lookups used while filling in a request. Each action calls IOverTimeRequestAppService
 * and either wraps the result with GetOk or turns any caught exception into the response from
 * GetProblem. The mutating actions set LogData and SendMailData on the one injected service
 * instance before the call that does the work. Create and update share SaveOverTimeRequest, and
 * only its id argument tells them apart.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Models.Workflow;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;
using Models.Workflow.AdministrativeRequests.Dto;
using DAL.Workflow;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// [ApiController] makes model binding infer [FromBody] for the complex DTO in Put and returns
    /// 400 automatically on invalid model state.
    /// </summary>
    [ApiController]
    public class OverTimeRequestController : WorkflowBaseController
    {
        #region Fields

        /// <summary>
        /// Ids in this controller are long, while the medical controllers use int.
        /// </summary>
        private readonly IOverTimeRequestAppService _appService;

        #endregion

        /// <summary>
        /// configuration and integrationManager go straight to WorkflowBaseController, from which
        /// the actions read ActionBy, ActionDate, IPAddress and the header flags.
        /// </summary>
        public OverTimeRequestController(
          IOverTimeRequestAppService appService
               , Microsoft.Extensions.Configuration.IConfiguration configuration
               , IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region Methods

        // POST: api/WorkflowAdministrativeRequests/OverTimeRequest/SearchOverTimeRequest
        [HttpPost, Route("SearchOverTimeRequest")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Databinding_Searching)]
        public async Task<IActionResult> SearchOverTimeRequest([FromBody] RequestSearchDto search)
        {
            // A null search body throws on the SrchUserId assignment inside this try, so
            // GetProblem produces the response.
            try
            {
                // Search is always scoped to the calling user; any SrchUserId sent by the client
                // is replaced.
                search.SrchUserId = ActionBy;
                // GetAll is awaited, so a faulted task also lands in the catch block instead of
                // escaping the action.
                var result = await _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/WorkflowAdministrativeRequests/OverTimeRequest/GetDetails/5
        [HttpGet, Route("GetDetails/{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // Details and Get both take a long id and await their service call before passing
                // the result to GetOk.
                var overTimeRequest = await _appService.GetDetails(id);
                return GetOk(overTimeRequest);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        //GET: api/WorkflowAdministrativeRequests/OverTimeRequest/5
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Reading)]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                // Returns the plain GetById result, while GetDetails has its own route and service
                // method.
                var overTimeRequest = await _appService.GetById(id);
                return GetOk(overTimeRequest);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // PUT: api/WorkflowAdministrativeRequests/OverTimeRequest/5
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Editing)]
        public async Task<IActionResult> Put(long id, OverTimeRequestDto value)
        {
            // Edit audit fields are set before the try, so a failure here is not converted by
            // GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));

            try
            {
                // The log record combines caller IP, ActionBy, the overtime details form number
                // and the mobile user name, plus whether auditing is enabled.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Overtime_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                // The mail settings come from the IsSendMail and IsGeneralPassword flags on the
                // base controller.
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces OverTimeRequestId in the body, so the URL selects the
                // request to update.
                value.OverTimeRequestId = id;
                // Set after binding, so a client value is always replaced with true.
                value.IsFromMobile = true;
                // A nonzero id makes SaveOverTimeRequest update that request; Post passes 0 to
                // create one.
                await _appService.SaveOverTimeRequest(value, id);
                // Only HttpStatusCode.OK goes to GetOk; the saved request is not returned to the
                // client.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: api/WorkflowAdministrativeRequests/OverTimeRequest
        [HttpPost]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Adding)]
        public async Task<IActionResult> Post([FromBody] OverTimeRequestDto value)
        {
            // Create audit fields are stamped before the try, so a failure here is not converted
            // by GetProblem.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Overtime_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Unlike Put, the body's OverTimeRequestId is left as sent, and only the second
                // argument to SaveOverTimeRequest is fixed.
                value.IsFromMobile = true;
                // 0 signals a new request to SaveOverTimeRequest.
                await _appService.SaveOverTimeRequest(value,0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // DELETE: api/WorkflowAdministrativeRequests/OverTimeRequest/5
        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Deleting)]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                // Log and mail data are set even though Delete has no body, matching Put and Post.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Overtime_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // POST: api/WorkflowAdministrativeRequests/OverTimeRequest/CancelRequest
        [HttpPost, Route("CancelRequest"), DALTATOAuthorizationAction(ActionType = DALTATOAuthorizationActions.Editing)]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                // id has no route placeholder, so [ApiController] binds this simple type from the
                // query string, for example POST .../CancelRequest?id=5.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)SystemForms.Overtime_Request_Details, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Cancelling is authorized as an edit and records who cancelled it and when, using
                // ActionBy and ActionDate.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                // CancelRequest's return value is not used, and the client gets only the status
                // value.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Overtime/GetOvertimeType
        [HttpGet, Route("GetOvertimeType")]
        public async Task<IActionResult> GetOvertimeType(int? employeecode, DateTime? overtimeDate, string stringTimeFrom, string stringTimeTo, bool isNextDay)
        {
            try
            {
                // All parameters come from the query string; the nullable employeecode and
                // overtimeDate arrive as null when omitted, and isNextDay is false when omitted.
                var result = _appService.GetOvertimeType(employeecode, overtimeDate, stringTimeFrom, stringTimeTo, isNextDay);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: api/Overtime/CheckOverTimeHoursForChangeTrack
        [HttpGet, Route("CheckOverTimeHoursForChangeTrack")]
        public async Task<IActionResult> CheckOverTimeHoursForChangeTrack(double? hourCount)
        {
            try
            {
                // hourCount is nullable, so a missing query value reaches the service as null.
                var result = _appService.CheckOverTimeHoursForChangeTrack(hourCount);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        #endregion
    }
}
