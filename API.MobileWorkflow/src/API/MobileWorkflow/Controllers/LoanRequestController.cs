/*
 * Serves the loan-request workflow to mobile clients by forwarding each action to
 * ILoanRequestAppService and wrapping the result with the base controller's GetOk. Reads pass the
 * route id, query values or a body search through, and add the caller's ActionBy where the service
 * takes it. Put and Post stamp audit fields on the DTO, set the service's LogData and SendMailData
 * from header values, mark the DTO IsFromMobile and then save. Delete and CancelRequest set the
 * same two service properties before acting. Every action but GetLoanRequest catches any exception
 * and returns the awaited GetProblem result.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class LoanRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Application service behind every data action; the write actions also assign its LogData
        /// and SendMailData before calling it.
        /// </summary>
        private readonly ILoanRequestAppService _appService;

        public LoanRequestController(ILoanRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the fixed value 1 through GetOk without calling the service.
        /// </summary>
        [HttpGet]
        public IActionResult GetLoanRequest()
        {
            return GetOk(1);
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpPost]
        [Route("SearchLoanRequest")]
        public async Task<IActionResult> SearchLoanRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // SrchUserId is overwritten with the caller's ActionBy, so the service receives
                // the current user's id whatever the client put in the body.
                search.SrchUserId = ActionBy;
                return GetOk(_appService.GetAll(search));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // Passes ActionBy along with the id; Get below passes only the id.
                return GetOk(await _appService.GetDetails(id, ActionBy));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                return GetOk(await _appService.GetById(id));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationActionAttribute]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(long id, [FromBody] LoanRequestDto value)
        {
            // Edit audit fields come from ActionBy and ActionDate with the Modify option; this
            // runs before the try block, so an exception here is not turned into a GetProblem
            // response.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {

                // Log data combines the client IP, the user, the constant 84 used by every write
                // action here, the mobile user name and the auditing flag; it is set together with
                // SendMailData before the save call.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 84, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overwrites any LoanRequestId in the body and is also passed as the
                // third argument to SaveLoanRequest, which Post calls without it.
                value.LoanRequestId = id;
                value.IsFromMobile = true;
                await _appService.SaveLoanRequest(value, CountryCode, id);

                // Success returns HttpStatusCode.OK as the result value, not the saved request.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationActionAttribute]
        [HttpPost] 
        public async Task<IActionResult> Post([FromBody] LoanRequestDto value)
        {
            // Create audit fields use the Create option, again outside the try block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 84, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                await _appService.SaveLoanRequest(value, CountryCode);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        
        [DALTATOAuthorizationActionAttribute]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 84, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Remove receives ActionBy with the id; no audit fields are stamped because there
                // is no DTO.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [DALTATOAuthorizationActionAttribute]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 84, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                 _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        [DALTATOAuthorizationActionAttribute]
        [HttpGet]
        [Route("GetTotalSalaryForEmployee")]
        public async Task<IActionResult> GetTotalSalaryForEmployee(int loanTypeCode, int employeeId)
        {
            try
            {
                return GetOk(_appService.GetTotalSalaryForEmployee(ActionBy,loanTypeCode,employeeId));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        [HttpPost]
        [Route("LoanRequestIsOverloadBudget")]
        public async Task<IActionResult> LoanRequestIsOverloadBudget([FromBody] LoanRequestDto value)
        {
            try
            {
                // Forwards the body DTO as received; unlike the save actions, it sets no audit
                // fields, log data or mobile flag.
                return GetOk(_appService.CheckLoanRequestIsOverloadBudget(value));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        
    }
}
