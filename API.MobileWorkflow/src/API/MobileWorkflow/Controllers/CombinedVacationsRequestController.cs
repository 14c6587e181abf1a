/*
 * Exposes combined vacation requests to mobile clients as HTTP actions that each hand their work
 * to one injected ICombinedVacationRequestAppService, so the controller keeps no request data of
 * its own. Reads pass route keys, query values or the caller's ActionBy straight through. Writes
 * first stamp audit properties on the incoming DTO, then set LogData and SendMailData on the
 * service, mark the DTO as coming from mobile, and finally call the save, remove or cancel method.
 * Every action wraps its work in try/catch and turns any exception into the response built by
 * GetProblem, while success goes through GetOk.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class CombinedVacationsRequestController : WorkflowBaseController
    {
        /// <summary>
        /// This is the only collaborator for every action. Write actions also assign LogData and
        /// SendMailData on it, so those values reach the next service call as service state rather
        /// than as arguments.
        /// </summary>
        private readonly ICombinedVacationRequestAppService _appService;

        /// <summary>
        /// The service comes from dependency injection. configuration and integrationManager are
        /// handed to WorkflowBaseController, which supplies ActionBy, ActionDate, IPAddress and the
        /// header flags the actions read.
        /// </summary>
        public CombinedVacationsRequestController(ICombinedVacationRequestAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Answers a plain GET with the constant 1 wrapped by GetOk, without calling the service.
        /// </summary>
        [HttpGet]
        public IActionResult GetCombinedVacationRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchCombinedVacationRequest")]
        public async Task<IActionResult> SearchCombinedVacationRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Both fields are overwritten on the posted DTO, so whatever the client sent for
                // IsMobile or SrchUserId is replaced by true and the current ActionBy before
                // GetAll runs.
                search.IsMobile = true;
                search.SrchUserId = ActionBy;
                var result = await _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{unitNumber}")]
        public async Task<IActionResult> GetDetails(long unitNumber)
        {
            try
            {
                // Get below passes only the key to GetById, but this lookup also passes the
                // current ActionBy and a literal true.
                var result = await _appService.GetDetails(unitNumber, ActionBy, true);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{unitNumber}")]
        public async Task<IActionResult> Get(long unitNumber)
        {
            try
            {
                var result = await _appService.GetById(unitNumber);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{unitNumber}")]
        public async Task<IActionResult> Put(long unitNumber, CombinedVacationRequestDto value)
        {
            // Audit fields are filled with FillOptions.Modify from ActionBy and ActionDate, and
            // this happens before any service state is set.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // LogData and SendMailData are service properties, not arguments, so they are
                // assigned on every write before the service call. The log data combines
                // IPAddress, ActionBy, the constant 91 passed by every write in this controller,
                // the mobile user name and the auditing flag.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 91, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route key overwrites any UnitNumber in the body, so a PUT to /5 hands
                // SaveVacationRequest unit 5 whatever the payload says. Post skips this step and
                // keeps the DTO's own UnitNumber, even though both actions use the same save
                // method.
                value.UnitNumber = unitNumber;
                value.IsFromMobile = true;
                await _appService.SaveVacationRequest(value);
                // GetOk is given the HttpStatusCode.OK value itself, not any data returned by the
                // save.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] CombinedVacationRequestDto value)
        {
            // Here FillOptions.Create and SetAuditProperties are used, where Put uses Modify and
            // SetEditAuditProperties.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 91, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                await _appService.SaveVacationRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{unitNumber}")]
        public async Task<IActionResult> Delete(long unitNumber)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 91, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives only the route key and ActionBy; deletion involves no DTO or
                // audit call.
                await _appService.Remove(unitNumber, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        /// <summary>
        /// unitNumber has no route template or binding attribute, so it binds from the query
        /// string. For example, POST CancelRequest?unitNumber=12 passes 12, along with ActionBy and
        /// ActionDate, to the service.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long unitNumber)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 91, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.CancelRequest(unitNumber, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [HttpGet]
        [Route("GetCombinedVacationRequestConfigParameter")]
        public async Task<IActionResult> GetCombinedVacationRequestConfigParameter()
        {
            try
            {
                // The service call is not awaited; the only await in this action is GetProblem in
                // the catch.
                var result = _appService.GetCombinedVacationRequestConfigParameter();
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeeDetailsAndVacationBalance")]
        public async Task<IActionResult> GetEmployeeDetailsAndVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber)
        {
            try
            {
                // ActionBy goes ahead of the employee code and the date range. unitNumber is a
                // nullable double, so a caller that leaves it out of the query sends null to the
                // service.
                var result = _appService.GetEmployeeDetailsAndVacationBalance(ActionBy, employeeCode, requestDate, minFromDate, maxToDate, unitNumber);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCombinedVacationRequestForAirTicketRequired")]
        public async Task<IActionResult> GetCombinedVacationRequestForAirTicketRequired(int SrchEmployeeId)
        {
            try
            {
                // The search is built on the server instead of being taken from a body. Only
                // SrchEmployeeId comes from the query. The main type, both acceptance flags, the
                // air ticket flag and the user are fixed here, and IsMobile is left unset, unlike
                // in SearchCombinedVacationRequest.
                RequestSearchDto search = new RequestSearchDto();
                search.SrchEmployeeId = SrchEmployeeId;
                search.SrchMainType = 0;
                search.DeptAccepted = true;
                search.HRAccepted = true;
                search.SrchUserId = ActionBy;
                search.SrchAirTicketRequired = 1;
                // A new PagingRequest with its default values is attached, because the caller has
                // no way to supply paging.
                search.PagingRequest = new DALTATO.ExtensionMethods.Paging.PagingRequest();
                var result = await _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeeVacationBalanceByType")]
        public async Task<IActionResult> GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode)
        {
            try
            {
                // Takes the same date parameters as GetEmployeeVacationBalance plus vacationCode,
                // and, unlike GetEmployeeDetailsAndVacationBalance, passes no ActionBy.
                var result = _appService.GetEmployeeVacationBalanceByType(employeeCode, requestDate, minFromDate, maxToDate, vacationCode);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }

        [HttpGet]
        [Route("GetVacationDayOffAndHoliday")]
        public async Task<IActionResult> GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                var result = _appService.GetVacationDayOffAndHoliday(employeeId, fromDate, toDate);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
        //This Method for get Vacation Balance
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeeVacationBalance")]
        public async Task<IActionResult> GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate)
        {
            try
            {
                var result = _appService.GetEmployeeVacationBalance(employeeCode, requestDate, minFromDate, maxToDate);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }


        [HttpPost]
        [Route("CheckEmpHaveFingerprint")]
        public async Task<IActionResult> CheckEmpHaveFingerprint([FromBody] CombinedVacationRequestDto value)
        {
            try
            {
                // The posted DTO goes to the check unchanged; neither ActionBy nor IsFromMobile is
                // set on it first.
                var result = _appService.CheckEmpHaveFingerprint(value);
                return GetOk(result);
            }
            catch (Exception exc)
            {
                return await GetProblem(exc);
            }
        }
    }
}
