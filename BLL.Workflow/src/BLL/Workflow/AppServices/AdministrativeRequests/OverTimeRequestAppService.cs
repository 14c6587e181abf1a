using BLL.Workflow._IAppServices.AdministrativeRequests;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class OverTimeRequestAppService : IOverTimeRequestAppService { }
}
