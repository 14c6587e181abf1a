using BLL.Workflow._IAppServices.General;

namespace BLL.Workflow.AppServices.General
{
    public class CircularsDecisionTypeAppService : ICircularsDecisionTypeAppService { }
}
