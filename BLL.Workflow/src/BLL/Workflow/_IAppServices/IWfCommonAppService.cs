using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using System;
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
        MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int userCode);
        ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int userCode);
        AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int userCode, DateTime currentDateTime);
        List<AirlineDto> GetAirline();
    }
}
