namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsSignatureAppService { }
}
