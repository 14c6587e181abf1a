/*
 * Takes the mobile app and API versions plus an enforce-update flag, and returns a
 * MobileAppVersionDto.
 */
using Models.Workflow;
using System;

namespace BLL.Workflow._IAppServices
{
    public interface IMobileAppVersionAppService
    {
        MobileAppVersionDto CheckWorkFlowMobileAppVersionNumber(Version mobileAppVersion, Version mobileApiVersion, bool isEnforceUpdate);
    }
}
