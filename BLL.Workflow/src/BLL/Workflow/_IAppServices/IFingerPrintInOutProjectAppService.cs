/*
 * Declares a finger-print in/out project service contract with no members.
 */
namespace BLL.Workflow._IAppServices
{
    public interface IFingerPrintInOutProjectAppService { }
}
