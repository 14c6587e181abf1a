using BLL.Workflow._IAppServices;
using Models.Workflow;
using System;

namespace BLL.Workflow.AppServices
{
    public class MobileAppVersionAppService : IMobileAppVersionAppService
    {
        /// <summary>An app older than the API's version must update; IsEnforceUpdate says whether it may go on meanwhile.</summary>
        public MobileAppVersionDto CheckWorkFlowMobileAppVersionNumber(Version mobileAppVersion, Version mobileApiVersion, bool isEnforceUpdate)
        {
            var isUpdateRequired = mobileAppVersion < mobileApiVersion;
            return new MobileAppVersionDto { IsUpdateRequired = isUpdateRequired, IsEnforceUpdate = isUpdateRequired && isEnforceUpdate };
        }
    }
}
