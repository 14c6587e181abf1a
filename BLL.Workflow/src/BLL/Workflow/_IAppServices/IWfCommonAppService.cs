using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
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
        LoanTypeWithCustomDetialsDto GetLoanTypeDetails(int loanTypeCode);
        LoanRequestAllCommonDto GetAllCommonLoanRequest(int userCode);
        List<EmployeeLookupDto> GetEmployeesGuarantor(int employeeCode, byte locationCode);
        BonusesRequestAllCommonDto GetAllCommonBonusesRequest(int userCode);
        SocialCareRequestAllCommonDto GetAllCommonSocialCareRequest(int userCode);
        NewEmployeesRequestAllCommonDto GetAllNewEmployeesRequest(int userCode);
        NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int userCode);
        RenewContractRequestAllCommonDto GetAllCommonRenewContractRequest(int userCode);
        TransferRequestAllCommonDto GetAllTransferRequestAllCommon(int employeeCode, int userCode);
        List<LocationDto> GetLocations();
        List<SectionDto> GetUserSectionsByLocation(int userCode, byte locationCode);
        List<PositionDto> GetPositionsBySection(string sectionCode);
        MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int userCode);
        ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int userCode);
        AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int userCode, DateTime currentDateTime);
        List<AirlineDto> GetAirline();
    }
}
