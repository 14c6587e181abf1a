/*
 * Declares FingerPrintInOutProjectAppService as an empty class that implements
 * IFingerPrintInOutProjectAppService and adds no members of its own.
 */
using BLL.Workflow._IAppServices;

namespace BLL.Workflow.AppServices
{
    public class FingerPrintInOutProjectAppService : IFingerPrintInOutProjectAppService { }
}
