/*
 * Accepts finger area employee requests posted as a WfMasterRequestDto and returns their
 * signatures, passing both calls to the injected IFingerAreaEmployeeAppService. Post stamps
 * creation audit fields and assigns log data for the FingerAreaEmpDataRequests table and mail
 * settings to the service. It then sets IsFromMobile and awaits the save. The read returns a
 * FingerAreaEmpDataSignatureDto by id. In both actions, exceptions inside the try block go to
 * GetProblem.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Enums;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class FingerAreaEmployeeRequestController : WorkflowBaseController
    {
        private readonly IFingerAreaEmployeeAppService _appService;
        public FingerAreaEmployeeRequestController(IFingerAreaEmployeeAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMasterRequestDto value)
        {
            // Audit stamping runs outside the try block and passes an extra false argument as
            // given.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.NewCreateEnableModify), false);
            try
            {
                // Passes WinUserName into CreateLogData, where the other controllers pass
                // HeaderData.MobileUserName.
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                    ActionBy, (int)LogTablesEnum.FingerAreaEmpDataRequests, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = true;
                await _appService.SaveFingerAreaEmployeeRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetFingerAreaEmployeeRequestSign/{id}")]
        public async Task<IActionResult> GetFingerAreaEmployeeRequestSign(int id)
        {
            try
            {
                // Synchronous lookup by int id; the only await is on GetProblem in the catch path.
                FingerAreaEmpDataSignatureDto item = _appService.GetFingerAreaEmployeeRequestSign(id);
                return GetOk(item);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
