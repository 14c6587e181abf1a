namespace BLL.Workflow._IAppServices.General
{
    public interface ICircularsDecisionTypeAppService { }
}
