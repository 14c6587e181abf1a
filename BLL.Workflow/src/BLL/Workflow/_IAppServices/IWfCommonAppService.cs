using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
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
        OverTimeRequestAllCommonDto GetAllCommonOverTimeRequest(int userCode);
        List<OvertimeDependOnTypeDto> GetOvertimeDependOnType();
        List<CostCenterDto> GetCostCenter();
        PenaltyRequestAllCommonDto GetAllCommonPenaltyRequest(int userCode);
    }
}
