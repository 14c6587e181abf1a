namespace BLL.Workflow._IAppServices
{
    public interface IFingerAreaAppService { }
}
