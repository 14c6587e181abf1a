using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public interface IWfCommonAppService
    {
        List<EmailNotificationLogDto> GetGetEmailNotificationLog();
        EmployeeInfo GetEmployeeInfo(int employeeCode, int userCode);
        EmployeeInfo GetAllCommonProfile(int userCode);
        List<EmployeeLookupDto> GetEmployees(int employeeCode);
        List<LookupDto> GetYears();
        List<LookupDto> GetDefaultYears();
        List<LookupDto> GetMonths();
        List<LookupDto> GetMonthsAfterClosingMonth();
        int GetClosingYear();
        int GetClosingMonth();
        List<WfRequestTypeModel> GetRequestTypes();
        List<int> GetWorkFlowPrivilage();
        WorkFlowNotificationDto GetWorkFlowNotifications(int userCode, bool countCircularsDecisions);
        List<LabelsNameDto> GetLabelsName();
        Task<string> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber);
        string GetAttachmentFile(int fileCode, string fileName, int systemMenuCode);
        PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode);
        List<TimePermissionsKindDto> GetTimePermissionsKind();
        List<TimePermissionsTypeDto> GetTimePermissionsType();
        List<InsteadOFTimeSignDto> GetInsteadTimeSign();
        List<PartShiftDto> GetPartShift();
        ResignationRequestAllCommonDto GetAllCommonResignationRequest(int userCode, DateTime requestDate);
        decimal GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate);
        ChangeEmployeeDataRequestAllCommonDto GetAllCommonChangeEmployeeDataRequest(int userCode);
        EmployeeRequestDataDto GetEmployeeOldData(int employeeCode);
        List<HRStatusDto> GetHRStatus();
        IntroductionLetterRequestAllCommonDto GetAllIntroductionLetterRequestAllCommon(int userCode);
        List<MaintenanceTypeDto> GetMaintenanceType();
        CardRequestAllCommonDto GetAllCardRequestAllCommon(int userCode);
        VehicleRequestAllCommonDto GetAllVehicleRequestAllCommon(int userCode);
        GeneralRequestAllCommonDto GetAllCommonGeneralRequest(int userCode);
        List<GeneralTypeDto> GetGeneralType();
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
