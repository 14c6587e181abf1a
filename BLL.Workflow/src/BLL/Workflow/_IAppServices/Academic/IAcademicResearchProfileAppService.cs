/*
 * Declares an empty marker interface for the academic research profile service, with no members.
 */
namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicResearchProfileAppService { }
}
