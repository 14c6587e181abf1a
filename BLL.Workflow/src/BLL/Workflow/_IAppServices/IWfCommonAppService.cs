using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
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
        List<PromotionReasonDto> GetPromotionResons();
        PromotionRequestAllCommonDto GetAllPromotionRequestAllCommon(int userCode);
        List<PositionConditionDto> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode);
        List<PenaltyRequestDto> GetPromotionPenalty(int employeeCode);
        PromotionEmpSalaryDetailsDto GetPromotionEmpSalaryDetails(int employeeCode, int? promotionRequestCode);
        FactorTypeAndBandSalaryDto GetFactorTypeAndBandSalaryList();
        CheckPosotionOverloadBudgetDto CheckPositionIsOverloadBudget(string positionCode, double totalSalary);
        BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode);
    }
}
