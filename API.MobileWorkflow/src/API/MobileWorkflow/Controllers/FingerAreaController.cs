/*
 * Receives finger-area check-point traffic from the mobile client: logging a check point, deleting
 * a log entry, looking up a region, listing units of a project, listing an employee's points,
 * saving and listing project log-ins, and checking a Wi-Fi network name. Every action is a thin
 * pass-through: the request's values go to IFingerAreaAppService unchanged, and results come back
 * through GetOk, or a plain Ok for saving project log-ins. Exceptions from the service are caught
 * per action and turned into a response by awaiting GetProblem. Two routes, Post and
 * FingerAreaLogProjects, run the identical AddFingerAreaCheckPointLog call.
 */
using BLL.Workflow._IAppServices;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// ActionBy, ActionDate, GetOk and GetProblem used below come from
    /// DALTATOControllerBaseController, unlike the controllers in this document that derive from
    /// WorkflowBaseController.
    /// </summary>
    public class FingerAreaController : DALTATOControllerBaseController
    {
        private readonly IFingerAreaAppService _appService;

        public FingerAreaController(IFingerAreaAppService appService,
                               IConfiguration configuration,
                               IIntegrationManagerForCore integrationManager) : base(configuration,
                                                                                     integrationManager)
        {
            _appService = appService;
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] FingerAreaCheckPointLogDto value)
        {
            try
            {
                // ActionBy and ActionDate come from the base controller rather than from the
                // request body, and are passed alongside the DTO.
                var result = _appService.AddFingerAreaCheckPointLog(value, ActionBy, ActionDate);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(DeleteFingerAreaCheckPointLog))]
        public async Task<IActionResult> DeleteFingerAreaCheckPointLog(int fingerAreaLogId)
        {
            try
            {
                _appService.DeleteFingerAreaCheckPointLog(fingerAreaLogId);
                // Deletion yields no value, so the reply is the HttpStatusCode.OK value passed to
                // GetOk.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await GetProblem(e).ConfigureAwait(false);
            }
        }

        [HttpPost]
        [Route(nameof(GetFingerAreaRegion))]
        public async Task<IActionResult> GetFingerAreaRegion([FromBody] FingerAreaRegionDto value)
        {
            try
            {
                var result = _appService.GetFingerAreaRegion(value);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(GetProjectsUnits))]
        public async Task<IActionResult> GetProjectsUnits(int fingerAreaProjectsCode)
        {
            try
            {
                var result = _appService.GetFingerAreaUnitByProjectCode(fingerAreaProjectsCode);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(GetEmployeeFingerAreaPoint))]
        public async Task<IActionResult> GetEmployeeFingerAreaPoint(int? employeeCode,
                                                                    string sectionCode,
                                                                    DateTime? srchFromDate,
                                                                    DateTime? srchToDate)
        {
            try
            {
                // All four filters are optional query values; any that are absent arrive at the
                // service as null.
                var result = _appService.GetEmployeeFingerAreaPoint(employeeCode, sectionCode, srchFromDate, srchToDate);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpPost]
        [Route("FingerAreaLogProjects")]
        public async Task<IActionResult> FingerAreaLogProjects([FromBody] FingerAreaCheckPointLogDto value)
        {
            try
            {
                // Same call and arguments as Post; only the route differs, so a change to one path
                // should be mirrored in the other.
                var result = _appService.AddFingerAreaCheckPointLog(value, ActionBy, ActionDate);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpPost]
        [Route(nameof(SaveFingerAreaLogInProjects))]
        public async Task<IActionResult> SaveFingerAreaLogInProjects([FromBody] FingerAreaLogInProjectDto value)
        {
            try
            {
                // Unlike AddFingerAreaCheckPointLog, this call receives ActionBy but not
                // ActionDate, and its success reply is an empty Ok rather than a GetOk payload.
                _appService.SaveFingerAreaLogInProjects(value, ActionBy);
                return Ok();
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

        [HttpGet]
        [Route(nameof(GetFingerAreaLogInDuringDay))]
        public async Task<IActionResult> GetFingerAreaLogInDuringDay(int? employeeCode, DateTime? Date)
        {
            try
            {
                // Both the employee code and the Date query value may be absent and are passed on
                // as null.
                var result = _appService.GetFingerAreaLogInDuringDay(employeeCode, Date);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }


        [HttpGet]
        [Route(nameof(CheckIsLogInFromWifiNetwork))]
        public async Task<IActionResult> CheckIsLogInFromWifiNetwork(string wifiNetworkName)
        {
            try
            {
                // The Wi-Fi name supplied by the client is passed unmodified, and the service's
                // answer is returned as is.
                var result = _appService.CheckIsLogInFromWifiNetwork(wifiNetworkName); 
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }

    }
}
