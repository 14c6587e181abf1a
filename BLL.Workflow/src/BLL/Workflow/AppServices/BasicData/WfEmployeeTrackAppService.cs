using BLL.Workflow._IAppServices.BasicData;

namespace BLL.Workflow.AppServices.BasicData
{
    public class WfEmployeeTrackAppService : IWfEmployeeTrackAppService { }
}
