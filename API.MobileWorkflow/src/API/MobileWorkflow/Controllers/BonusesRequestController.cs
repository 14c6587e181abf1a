/*
 * Exposes bonus requests over HTTP for the mobile workflow by passing each call to the injected
 * bonus request service. Each action returns GetOk with the result, or the result of GetProblem
 * when an exception is caught. Write actions first fill audit fields from the caller's ActionBy
 * and ActionDate. They then assign LogData and SendMailData on the same service instance before
 * calling save or remove, because neither value is passed to the service as an argument. Searches
 * and reads set no log or mail data.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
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

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Bonus request endpoints. [ApiController] enables
    /// automatic 400 responses on model validation failure and infers [FromBody] for complex
    /// parameters.
    /// </summary>
    [ApiController]
    public class BonusesRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Injected once through the constructor and used by every action except GetBonusesRequest.
        /// The write actions assign its LogData and SendMailData properties just before each call.
        /// </summary>
        private readonly IBonusesRequestAppService _appService;

        public BonusesRequestController(IBonusesRequestAppService appService, IConfiguration configuration,IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the constant 1 through GetOk without touching the service, and carries no
        /// DALTATOAuthorizationAction attribute.
        /// </summary>
        [HttpGet]
        public IActionResult GetBonusesRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchBonusesRequest")]
        public async Task<IActionResult> SearchBonusesRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Overwrites any SrchUserId the client posted with the authenticated ActionBy, so
                // the service receives the caller's id rather than one from the body.
                search.SrchUserId = ActionBy;
                PagingResult<BonusesRequestGridDto> outputDto = await _appService.GetAll(search);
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
        public async Task<IActionResult> Put(int id, WfBonusesRequestSaveDto value)
        {
            // Runs before the try block, so an exception while filling edit audit fields is not
            // turned into a GetProblem response by this action.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {
                // Uses the same constant 144 as Post and Delete in this controller. LogData and
                // SendMailData are set on the service before SaveBonusesRequest because they are
                // not passed to it as arguments.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 144, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id is copied into MasterRequestCode and also passed to
                // SaveBonusesRequest, so any request code sent in the body is replaced by the URL
                // value.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SaveBonusesRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }

        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfBonusesRequestSaveDto value)
        {
            // Create audit fields are filled outside the try block, so a failure here bypasses
            // GetProblem.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create), false);
            try
            {
                value.IsFromMobile = true;
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 144, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Passes 0 as the id where Put passes the route id. MasterRequestCode is left as
                // it arrived in the body.
                await _appService.SaveBonusesRequest(value, 0);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 144, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives the caller's ActionBy along with the id, after LogData and
                // SendMailData are set just as in Put and Post.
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
