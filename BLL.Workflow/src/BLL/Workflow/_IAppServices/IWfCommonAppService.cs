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
        IntroductionLetterRequestAllCommonDto GetAllIntroductionLetterRequestAllCommon(int userCode);
        List<MaintenanceTypeDto> GetMaintenanceType();
        CardRequestAllCommonDto GetAllCardRequestAllCommon(int userCode);
        VehicleRequestAllCommonDto GetAllVehicleRequestAllCommon(int userCode);
        GeneralRequestAllCommonDto GetAllCommonGeneralRequest(int userCode);
        List<GeneralTypeDto> GetGeneralType();
    }
}
