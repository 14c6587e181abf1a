using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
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
    }
}
