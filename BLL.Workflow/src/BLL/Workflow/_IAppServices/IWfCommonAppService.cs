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
        CombinedVacationRequestAllCommonDto GetAllCommonCombinedVacationRequest(int userCode);
        List<VacationTypeDto> GetVacationType();
        List<VacationTypeDto> GetVacationTypesByTime();
        VacationTypeDto GetVacationTypeInfo(int id);
        List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, int replacementEmployeeCode);
        List<EmployeeReplacementDto> GetEmployeesReplacement(int? employeeCode, byte? locationCode);
        List<MissionPlaceDto> GetMissionPlace();
        List<MissionPlaceDto> GetMissionPlaceByLevel(int employeeCode);
    }
}
