using BLL.Workflow._IAppServices.RecruitRequests;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class RenewContractRequestAppService : IRenewContractRequestAppService { }
}
