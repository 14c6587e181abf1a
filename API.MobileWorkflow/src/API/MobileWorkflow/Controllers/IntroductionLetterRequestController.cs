/*
 * Handles introduction letter requests from the mobile client through
 * IIntroductionletterRequestAppService. It covers search, detail and by-id reads, plus create,
 * edit and delete, and a trigger for the email sent after approval. Put and Post both end in
 * SaveIntroductionletterRequest. They differ only in the audit call and in Put copying the route
 * id into MasterRequestCode. Every write sets LogData, with menu value 522, and SendMailData on
 * the service before calling it. Every action sends exceptions raised inside its try block through
 * the awaited GetProblem.
 */
using System;
using System.Net;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using SharedKernel.Global.Filters;
using Microsoft.Extensions.Configuration;
using System.Threading.Tasks;
using DAL.Workflow;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    public class IntroductionLetterRequestController : WorkflowBaseController
    {
        private readonly IIntroductionletterRequestAppService _appService;
        public IntroductionLetterRequestController(IIntroductionletterRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        // GET: workflow/IntroductionLetterRequest/GetIntroductionLetterRequest
        [HttpGet]
        public IActionResult GetIntroductionletterRequest()
        {
            // No authorization attribute and no service call: it always returns the constant 1.
            return GetOk(1);
        }
        // POST: workflow/IntroductionLetterRequest/SearchIntroductionLetterRequest
        [DALTATOAuthorizationAction]
        [HttpPost("SearchIntroductionletterRequest")]
        public async Task<IActionResult> SearchIntroductionletterRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                // The search result is not awaited and reaches GetOk exactly as the service
                // returns it.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        //GET: workflow/IntroductionLetterRequest/GetDetails/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails and GetById both yield WfIntroductionletterRequestOutPutDto and are
                // awaited, unlike GetWithOutSigById.
                WfIntroductionletterRequestOutPutDto result = await _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        // GET: workflow/IntroductionLetterRequest/GetWithOutSigById/{id}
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
        // GET: workflow/IntroductionLetterRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                WfIntroductionletterRequestOutPutDto result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        // PUT: workflow/IntroductionLetterRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfIntroductionletterRequestSaveDto value)
        {
            // Runs before the try, so a failure while filling the edit audit fields, for example
            // on a null body, is not turned into a response by GetProblem.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                CreateModifyDto.FillOptions.Modify));
            try
            {
                // Put logs with HeaderData.MobileUserName, while Post, Delete and
                // SendEmailAfterApprovingRequest pass WinUserName in the same argument position.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    522, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                // The route id replaces any MasterRequestCode in the body; Post makes no such
                // assignment, so it passes on whatever the body supplied.
                value.MasterRequestCode = id;
                value.IsFromMobile = true;

                await _appService.SaveIntroductionletterRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        // POST: workflow/IntroductionLetterRequest/Post
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfIntroductionletterRequestSaveDto value)

        {
            // Creation audit fields use FillOptions.None with false, whereas Put uses
            // SetEditAuditProperties with FillOptions.Modify; this also runs outside the try.
            value.SetAuditProperties(
                CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                    CreateModifyDto.FillOptions.None), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    522, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);
                value.IsFromMobile = true;

                await _appService.SaveIntroductionletterRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }



        // DELETE: workflow/IntroductionLetterRequest/{id}
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    522, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);

                // Remove receives the route id and the acting user, after the log and mail
                // settings above have been placed on the service.
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
        /// <summary>
        /// The HttpGet template has no {id} placeholder, so id is bound from the query string, as
        /// in SendEmailAfterApprovingRequest?id=5; if the query omits it, id is 0.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet("SendEmailAfterApprovingRequest")]
        public async Task<IActionResult> SendEmailAfterApprovingRequest(int id)
        {
            try
            {

                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    522, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail,
                    IsGeneralPassword);

                // After the same log and mail setup as the other writes, the service receives the
                // request id and ActionBy.
                await _appService.SendEmailAfterApprovingRequest(id, ActionBy);
                return GetOk(HttpStatusCode.OK);

            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }


        }
    }
}
