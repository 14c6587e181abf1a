using BLL.Workflow._IAppServices;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using DALTATO.Integration;
using System;
using System.Threading.Tasks;

namespace API.MobileWorkflow.Controllers
{
    public class MobileAppVersionController : WorkflowBaseController
    {
        private readonly IMobileAppVersionAppService _appService;

        public MobileAppVersionController(IMobileAppVersionAppService appService,
                                          IConfiguration configuration,
                                          IIntegrationManagerForCore integrationManager) : base(configuration,
                                                                                                integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        [Route(nameof(CheckWorkFlowMobileAppVersionNumber))]
        public async Task<IActionResult> CheckWorkFlowMobileAppVersionNumber(string mobileAppVersionNumber)
        {
            try
            {
                var mobileAppVersionNumberInt = int.Parse(mobileAppVersionNumber.Replace(".", ""));
                var result = _appService.CheckWorkFlowMobileAppVersionNumber(mobileAppVersionNumberInt, MobileApiVersionNumber, IsEnforceUpdate);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
