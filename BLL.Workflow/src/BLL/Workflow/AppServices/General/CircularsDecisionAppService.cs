using BLL.Workflow._IAppServices.General;

namespace BLL.Workflow.AppServices.General
{
    public class CircularsDecisionAppService : ICircularsDecisionAppService { }
}
