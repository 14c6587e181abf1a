namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IWfEmployeeTrackAppService { }
}
