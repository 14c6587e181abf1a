using BLL.Workflow._IAppServices;

namespace BLL.Workflow.AppServices.BasicData
{
    public class BonusTypeAppService : IBonusTypeAppService { }
}
