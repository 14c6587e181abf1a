namespace BLL.Workflow._IAppServices.General
{
    public interface ICircularsDecisionAppService { }
}
