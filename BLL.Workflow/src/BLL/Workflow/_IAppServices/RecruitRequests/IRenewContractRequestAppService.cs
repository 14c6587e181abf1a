namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface IRenewContractRequestAppService { }
}
