/*
 * Declares no members and only implements IAcademicResearchProfileAppService.
 */
using BLL.Workflow._IAppServices.Academic;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicResearchProfileAppService : IAcademicResearchProfileAppService { }
}
