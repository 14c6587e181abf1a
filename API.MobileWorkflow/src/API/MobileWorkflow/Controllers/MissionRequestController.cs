/*
 * Handles mission requests for the mobile client: searching, reading one mission request, listing
 * mission places for an employee, and saving. Saving does not go through the mission request
 * service. Post checks RequestTypeId and sends the mission to the combined vacation service for a
 * vacation request, or to the permission service for any other type. It sets that service's
 * LogData and SendMailData just before the call. Most actions are guarded by
 * DALTATOPermissionAction with a numeric code per action, and errors are converted by GetProblem.
 */
using System;
using System.Net;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using BLL.Workflow._IAppServices.BasicData;

namespace API.MobileWorkflow.Controllers
{
    [ApiController]
    public class MissionRequestController : WorkflowBaseController
    {
        /// <summary>
        /// This service is used for the search and for reading a mission request. Writes go to the
        /// vacation or permission service instead.
        /// </summary>
        private readonly IMissionRequestAppService _appService;
        private readonly ICombinedVacationRequestAppService _appServiceVacation;
        private readonly IPermissionRequestAppService _appServicePermission;
        /// <summary>
        /// This service is used only to list mission places for an employee code.
        /// </summary>
        private readonly IMissionPlaceAppService _appServiceMission;

        public MissionRequestController(
          IMissionRequestAppService appService,
          IConfiguration configuration,
          IIntegrationManagerForCore integrationManager,
           ICombinedVacationRequestAppService appServiceVacation,
          IPermissionRequestAppService appServicePermission,
          IMissionPlaceAppService appServiceMission
          ) : base(configuration, integrationManager)
        {
            _appService = appService;
            _appServiceVacation = appServiceVacation;
            _appServicePermission = appServicePermission;
            _appServiceMission = appServiceMission;
        }

        [HttpGet]
        public IActionResult GetMissionRequest() => GetOk(1);

        [DALTATOPermissionAction(15569)]
        [HttpPost, Route("SearchMissionRequest")]
        public async System.Threading.Tasks.Task<IActionResult> SearchMissionRequest([FromBody]RequestSearchDto search)
        {
            try
            {
                // The search is always scoped to the caller, overriding any user id in the body.
                search.SrchUserId = ActionBy;
                var pagingResult = await _appService.GetAll(search);
                return GetOk(pagingResult);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOPermissionAction(15571)]
        [HttpGet, Route("GetMissionRequest")]
        public async System.Threading.Tasks.Task<IActionResult> GetMissionRequest(long missionRequestId, int requestTypeId)
        {
            try
            {
                // GetMissionRequest is called without await, and both query values are forwarded
                // unchanged.
                var missionRequestOutPutDto = _appService.GetMissionRequest(missionRequestId, requestTypeId);
                return GetOk(missionRequestOutPutDto);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        [DALTATOPermissionAction(15575)]
        [HttpPost]
        public async System.Threading.Tasks.Task<IActionResult> Post([FromBody] MissionRequestDto value)
        {
            // A body that already carries a MissionRequestId gets Modify audit fields; otherwise
            // it gets Create. For example, a new mission with a null id gets Create.
            if (value.MissionRequestId.HasValue)
                value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Modify));
            else
                value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, CreateModifyDto.FillOptions.Create));
            try
            {
                // Any RequestTypeId other than VacationRequest, including an unknown value, falls
                // through to the permission service.
                if (value.RequestTypeId == RequestTypes.VacationRequest)
                {
                    // Unlike the other mobile controllers, the log data here uses MenuCode and
                    // WinUserName from the base controller, not a fixed code and
                    // HeaderData.MobileUserName.
                    _appServiceVacation.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                    _appServiceVacation.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                    // The mission DTO is handed over as is; the vacation service turns it into a
                    // vacation request.
                    await _appServiceVacation.SaveVacationRequestFromMission(value);
                }
                else
                {
                    _appServicePermission.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                    _appServicePermission.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                    // The same DTO, already stamped with audit fields, goes to the permission
                    // service here.
                    await _appServicePermission.SavePermissionRequestFromMission(value);
                }
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

        /// <summary>
        /// This action has no permission attribute, and its route name differs from the method
        /// name.
        /// </summary>
        [HttpGet, Route("GetMissionPlaceRequestType")]
        public async System.Threading.Tasks.Task<IActionResult> GetMissionPlaceByRequestType(int employeecode)
        {
            try
            {
                // The employee code from the query is passed unchanged, and the call is not
                // awaited.
                var missionPlaces = _appServiceMission.GetMissionPlaceRequestType(employeecode);
                return GetOk(missionPlaces);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }

    }
}
