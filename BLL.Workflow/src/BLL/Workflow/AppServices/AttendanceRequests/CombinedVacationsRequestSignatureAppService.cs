using BLL.Workflow._IAppServices.AttendanceRequests;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class CombinedVacationsRequestSignatureAppService : ICombinedVacationsRequestSignatureAppService { }
}
