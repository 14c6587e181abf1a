/*
 * Reads and updates raw time check-in and check-out data through the injected attendance change
 * service. Both actions call the service synchronously inside async methods and pass ActionBy as
 * the acting user. Any exception is caught and answered with GetProblem's result. Neither action
 * sets LogData or SendMailData on the service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Models;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;

namespace API.MobileWorkflow.Controllers
{
    /// <summary>
    /// Lets the caller view and correct raw check-in and check-out records. Neither action carries
    /// DALTATOAuthorizationAction.
    /// </summary>
    public class ChangeInOutAttendanceController : WorkflowBaseController
    {
        private readonly IChangeInOutAttendanceAppService _appService;
        public ChangeInOutAttendanceController(IChangeInOutAttendanceAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }


        [HttpGet]
        [Route("GetTimeCheckInOutPureData")]
        public async Task<IActionResult> GetTimeCheckInOutPureData(int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate)
        {
            try
            {
                // Every filter is optional: the employee code and both dates are nullable and
                // sectionCode may be null. ActionBy goes first, so the service always receives the
                // caller along with whatever filters were supplied.
                var list = _appService.GetTimeCheckInOutPureData(ActionBy, employeeCode, sectionCode, srchFromDate, srchToDate);
                return GetOk(list);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }


        [HttpPost]
        [Route("UpdateTimeCheckInOutPureData")]
        public async Task<IActionResult> UpdateTimeCheckInOutPureData(List<TimeCheckPureModel> listTimeCheckPure)
        {
            try
            {
                // The whole posted list goes to the service in one call together with ActionBy.
                // Its return value is sent back unchanged through GetOk.
                var retVal = _appService.UpdateTimeCheckInOutPureData(listTimeCheckPure, ActionBy);
                return GetOk(retVal);
            }
            catch (Exception ex)
            {
                return await GetProblem(ex);
            }
        }
    }
}
