namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IWfOtherEmployeeTrackAppService { }
}
