/*
 * Serves the mobile endpoints for new-job requests: a probe, search, detail and id reads, and
 * create, edit and delete. The reads pass the route id or the search body to the app service and
 * wrap the result with GetOk. The writes stamp audit properties on the DTO, set log and mail
 * settings on the service, mark the DTO as coming from mobile and then save or remove. Put and
 * Post both go through SaveNewJobRequest and differ only in the id argument and the audit fill
 * option. Exceptions inside each try become GetProblem responses.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers.RecruitRequests
{
    /// <summary>
    /// New-job request endpoints; audit entries use code 237.
    /// </summary>
    public class NewJobRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Each write sets LogData and SendMailData on this instance before calling it, so those
        /// properties must be assigned first.
        /// </summary>
        private readonly INewJobRequestAppService _appService;

        public NewJobRequestController(
            INewJobRequestAppService appService,
            IConfiguration configuration, IIntegrationManagerForCore integrationManager
            ) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public IActionResult GetNewJobRequest()
        {
            // Unauthenticated probe returning a fixed 1, like the other request controllers.
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchNewJobRequest")]
        public async Task<IActionResult> SearchNewJobRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll runs synchronously; the action is async only so the catch can await
                // GetProblem.
                var result = _appService.GetAll(search);
                return GetOk(result);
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
                // Takes an int id here, while the new-employee controller's GetDetails takes a
                // long.
                var result = _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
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
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// The {id} segment is what separates this action from the parameterless GET probe on the
        /// same base route.
        /// </summary>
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

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfNewJobRequestSaveDto value)
        {

            // Runs outside the try, so a failure here bypasses GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));


            try
            {
                // 237 is this controller's fixed audit code, sent with the mobile user name and
                // the auditing switch.
                _appService.LogData = HeaderData.CreateLogData(
                                  IPAddress, ActionBy, 237,
                                  HeaderData.MobileUserName, IsAuditingDataEnabled);

                // A missing IsSendMail header means mail is sent, and a missing IsGeneralPassword
                // header means false.
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);


                // The route id replaces MasterRequestCode from the body.
                value.MasterRequestCode = id;
                // Set after the audit stamping, so every save from this controller is flagged as
                // from mobile.
                value.IsFromMobile = true;
                // The route id is also passed as the second argument; Post passes 0 there.
                await _appService.SaveNewJobRequest(value, id);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfNewJobRequestSaveDto value)
        {

            // The Create fill option is used here, where Put uses Modify; this also runs outside
            // the try.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));

            try
            {
                _appService.LogData = HeaderData.CreateLogData(
                                  IPAddress, ActionBy, 237,
                                  HeaderData.MobileUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Post flags the DTO as from mobile, the same as Put.
                value.IsFromMobile = true;
                // 0 is passed where Put passes the route id.
                await _appService.SaveNewJobRequest(value, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        /// <summary>
        /// Delete has no DTO to stamp; the acting user is passed to Remove as ActionBy instead.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]

        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(
                                   IPAddress, ActionBy, 237,
                                   HeaderData.MobileUserName, IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Log and mail data are set first, as in Put and Post.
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
