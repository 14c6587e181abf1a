using BLL.Workflow._IAppServices;
using Models.Workflow;

namespace BLL.Workflow.AppServices
{
    public class MobileAppVersionAppService : IMobileAppVersionAppService
    {
        /// <summary>An app older than the API's version must update; IsEnforceUpdate says whether it may go on meanwhile.</summary>
        public MobileAppVersionDto CheckWorkFlowMobileAppVersionNumber(int mobileAppVersionNumber, int mobileApiVersionNumber, bool isEnforceUpdate)
        {
            var isUpdateRequired = mobileAppVersionNumber < mobileApiVersionNumber;
            return new MobileAppVersionDto { IsUpdateRequired = isUpdateRequired, IsEnforceUpdate = isUpdateRequired && isEnforceUpdate };
        }
    }
}
