using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IWfCommonAppService
    {
        List<EmailNotificationLogDto> GetGetEmailNotificationLog();
        PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode);
        List<TimePermissionsKindDto> GetTimePermissionsKind();
        List<TimePermissionsTypeDto> GetTimePermissionsType();
        List<InsteadOFTimeSignDto> GetInsteadTimeSign();
        List<PartShiftDto> GetPartShift();
        FingerPrintRequestAllCommonDto GetAllCommonFingerPrintRequest(int userCode);
        CompensationRequestForADayOfRestAllCommonDto GetAllCommonCompensationRequestForADayOfRest(int userCode);
        List<AllowanceTypeDto> GetAllowanceType();
    }
}
