namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IFingerPrintRequestAppService { }
}
