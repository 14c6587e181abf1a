using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FinancialRequests;
using BLL.Workflow.AppServices.AdministrativeRequests;
using BLL.Workflow.AppServices.FinancialRequests;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public class WfCommonAppService : WorkflowAppService, IWfCommonAppService
    {
        public WfCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<EmailNotificationLogDto> GetGetEmailNotificationLog()
            => Mapper.Map<List<EmailNotificationLogDto>>(UnitOfWork.Query<EmailNotificationLog>().OrderBy(p => p.LogCode).ToList());

        /// <summary>A form's defaults for the user: the user's own employee, who files for himself unless he changes it.</summary>
        private T AllCommon<T>(int userCode) where T : RequestsAllCommonDto, new()
            => UnitOfWork.Query<Employee>().Where(p => p.UserCode == userCode)
                .Select(p => new T { EmployeeCode = p.EmployeeCode, EmployeeName = p.EmployeeName }).FirstOrDefault() ?? new T();

        public PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int userCode)
        {
            var common = AllCommon<PermissionRequestAllCommonDto>(userCode);
            common.TimePermissionsKinds = GetTimePermissionsKind();
            common.TimePermissionsTypes = GetTimePermissionsType();
            common.InsteadOFTimeSigns = GetInsteadTimeSign();
            common.PartShifts = GetPartShift();
            return common;
        }

        public List<TimePermissionsKindDto> GetTimePermissionsKind() => Lookup<TimePermissionsKind, TimePermissionsKindDto>();

        public List<TimePermissionsTypeDto> GetTimePermissionsType() => Lookup<TimePermissionsType, TimePermissionsTypeDto>();

        public List<InsteadOFTimeSignDto> GetInsteadTimeSign() => Lookup<InsteadOFTimeSign, InsteadOFTimeSignDto>();

        public List<PartShiftDto> GetPartShift() => Lookup<PartShift, PartShiftDto>();

        public OverTimeRequestAllCommonDto GetAllCommonOverTimeRequest(int userCode)
        {
            var common = AllCommon<OverTimeRequestAllCommonDto>(userCode);
            common.CostCenters = GetCostCenter();
            common.OvertimeDependOnTypes = GetOvertimeDependOnType();
            return common;
        }

        public List<OvertimeDependOnTypeDto> GetOvertimeDependOnType() => Lookup<OvertimeDependOnType, OvertimeDependOnTypeDto>();

        public List<CostCenterDto> GetCostCenter() => Lookup<CostCenter, CostCenterDto>();

        public PenaltyRequestAllCommonDto GetAllCommonPenaltyRequest(int userCode)
        {
            var common = AllCommon<PenaltyRequestAllCommonDto>(userCode);
            common.PenaltyTypes = Lookup<PenaltyType, PenaltyTypeDto>();
            return common;
        }

        public List<PromotionReasonDto> GetPromotionResons() => Lookup<PromotionReason, PromotionReasonDto>();

        public PromotionRequestAllCommonDto GetAllPromotionRequestAllCommon(int userCode)
        {
            var common = AllCommon<PromotionRequestAllCommonDto>(userCode);
            common.PromotionReasons = GetPromotionResons();
            common.FactorTypeAndBandSalary = GetFactorTypeAndBandSalaryList();
            return common;
        }

        /// <summary>The conditions of the position, else of the position the promotion request moves to.</summary>
        public List<PositionConditionDto> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode)
        {
            var position = PositionBudgets.Code(positionCode, false)
                ?? UnitOfWork.Query<PromotionRequest>().Where(p => p.MasterRequestCode == promotionRequestCode).Select(p => (int?)p.NewPositionCode).FirstOrDefault()
                ?? throw new BusinessException("A position or a promotion request is required.");
            return UnitOfWork.Query<PositionCondition>().Where(p => p.PositionCode == position).OrderBy(p => p.Id)
                .Select(p => new PositionConditionDto { Id = p.Id, Name = p.Name }).ToList();
        }

        /// <summary>The employee's approved penalties of the types that count against a promotion.</summary>
        public List<PenaltyRequestDto> GetPromotionPenalty(int employeeCode)
            => Mapper.Map<List<PenaltyRequestDto>>(PenaltyRequestAppService.ApprovedPenalties(UnitOfWork, employeeCode)
                .Where(p => p.PenaltyRequestNavigations.PenaltyTypeNavigation.AffectsPromotion).ToList());

        public PromotionEmpSalaryDetailsDto GetPromotionEmpSalaryDetails(int employeeCode, int? promotionRequestCode)
        {
            var employee = UnitOfWork.Query<Employee>().FirstOrDefault(p => p.EmployeeCode == employeeCode) ?? throw new BusinessException("The employee was not found.");
            var promotion = UnitOfWork.Query<PromotionRequest>().FirstOrDefault(p => p.MasterRequestCode == promotionRequestCode);
            var positionCode = promotion?.NewPositionCode ?? employee.PositionCode;
            var band = UnitOfWork.Query<PositionBudget>().Where(p => p.PositionCode == positionCode && p.SectionCode == employee.SectionCode)
                .Select(p => p.BandSalaryNavigation).FirstOrDefault();
            var salary = PositionBudgets.SalaryOf(UnitOfWork, employeeCode);
            return new PromotionEmpSalaryDetailsDto
            {
                BasicSalary = salary.BasicSalary,
                Allowances = salary.Allowances,
                TotalSalary = salary.BasicSalary + salary.Allowances,
                PositionCode = positionCode,
                NewSalary = promotion?.NewSalary,
                BandSalaryName = band?.Name,
                MinSalary = band?.MinSalary,
                MaxSalary = band?.MaxSalary
            };
        }

        public FactorTypeAndBandSalaryDto GetFactorTypeAndBandSalaryList() => new FactorTypeAndBandSalaryDto
        {
            FactorTypes = Lookup<FactorType, FactorTypeDto>(),
            BandSalaries = Mapper.Map<List<BandSalaryDto>>(UnitOfWork.Query<BandSalary>().OrderBy(p => p.Id).ToList())
        };

        /// <summary>Whether a total salary passes what is left of the position's budget over all sections.</summary>
        public CheckPosotionOverloadBudgetDto CheckPositionIsOverloadBudget(string positionCode, double totalSalary)
        {
            var position = PositionBudgets.Code(positionCode, true).Value;
            return new CheckPosotionOverloadBudgetDto
            {
                IsOverloadBudget = PositionBudgets.IsOverloaded(UnitOfWork, position, totalSalary),
                RemainingBudget = PositionBudgets.Of(UnitOfWork, position, null).RemainingBudget
            };
        }

        public BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode)
            => PositionBudgets.Of(UnitOfWork, PositionBudgets.Code(positionCode, true).Value, PositionBudgets.Code(sectionCode, false));
    }
}
