/*
 * Serves the promotion-request workflow to mobile clients through IPromotionRequestAppService, in
 * the same pattern as the loan request controller. Reads forward ids, query values or a body
 * search. Put and Post stamp audit fields, set the service's LogData and SendMailData, mark the
 * DTO IsFromMobile and then save. Delete and CancelRequest set the two service properties before
 * acting. Every action except GetPromotionRequest turns any exception into the awaited GetProblem
 * result.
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
    public class PromotionRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Service behind each data action; the write actions assign its LogData and SendMailData
        /// before calling it.
        /// </summary>
        private readonly IPromotionRequestAppService _appService;

        public PromotionRequestController(IPromotionRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the fixed value 1 through GetOk without calling the service.
        /// </summary>
        [HttpGet]
        public IActionResult GetPromotionRequest()
        {
            return GetOk(1);
        }
        
        [DALTATOAuthorizationActionAttribute] 
        [HttpPost]
        [Route("SearchPromotionRequest")]
        public async Task<IActionResult> SearchPromotionRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search goes to the service as sent; unlike SearchLoanRequest, SrchUserId is
                // not replaced with ActionBy.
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
                // Only the id is passed; the loan controller's GetDetails also passes ActionBy.
                return GetOk(_appService.GetDetails(id));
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
                return GetOk(_appService.GetById(id));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// Put, Delete and CancelRequest take an int id here, while Get and GetDetails take a long.
        /// </summary>
        [DALTATOAuthorizationActionAttribute]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, [FromBody] PromotionRequestDto value)
        {
            // Modify audit fields are stamped before the try block, so an exception here is not
            // turned into a GetProblem response.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            try
            {

                // Log data carries the constant 89, shared by every write action in this
                // controller, with the client IP, user, mobile user name and auditing flag; it is
                // set together with SendMailData before the save call.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 89, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overwrites PromotionRequestCode in the body and is also passed to
                // SavePromotionRequest, which Post calls without an id.
                value.PromotionRequestCode = id;
                value.IsFromMobile = true;
                await _appService.SavePromotionRequest(value, id);

                // Returns HttpStatusCode.OK as the result, not the saved request.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationActionAttribute]
        [HttpPost] 
        public async Task<IActionResult> Post([FromBody] PromotionRequestDto value)
        {
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 89, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = true;
                await _appService.SavePromotionRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
        
        [DALTATOAuthorizationActionAttribute]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 89, HeaderData.MobileUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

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
        public async Task<IActionResult> CancelRequest(int id)
        {
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, 89, HeaderData.MobileUserName,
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
        [Route("GetPromotionRequestEmployeeData")]
        public async Task<IActionResult> GetPromotionRequestEmployeeData(int employeeCode)
        {
            try
            {
                // employeeCode is bound from the query and passed on its own; ActionBy is not sent
                // to the service.
                return GetOk(_appService.GetPromotionRequestEmployeeData(employeeCode));
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        
    }
}
