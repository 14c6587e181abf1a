using BLL.Workflow._IAppServices.AttendanceRequests;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class FingerAreaEmployeeAppService : IFingerAreaEmployeeAppService { }
}
