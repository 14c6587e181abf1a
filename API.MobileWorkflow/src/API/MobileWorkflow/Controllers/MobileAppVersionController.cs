/*
 * Tells the mobile client how its version compares with the API: the client's version string and a
 * Version built from MobileApiVersionNumber are passed to the service together with the
 * IsEnforceUpdate flag.
 */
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
                // Each character of MobileApiVersionNumber's text becomes one component, so 123
                // becomes 1.2.3; Version.Parse needs two to four numeric parts, so a one-character
                // or five-character value throws.
                var mobileApiVersion = Version.Parse(string.Join(".", MobileApiVersionNumber.ToString().ToCharArray()));
                // A missing or malformed mobileAppVersionNumber also makes Version.Parse throw,
                // which ends in GetProblem.
                var result = _appService.CheckWorkFlowMobileAppVersionNumber(Version.Parse(mobileAppVersionNumber), mobileApiVersion, IsEnforceUpdate);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await GetProblem(e);
            }
        }
    }
}
