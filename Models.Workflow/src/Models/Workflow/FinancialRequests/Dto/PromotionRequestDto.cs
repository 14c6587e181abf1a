/*
 * Carries a promotion request and the data its form and approval use: reason, factor and salary
 * band lookups, the employee's current position and salary, the band for the new salary, and the
 * position budget with its overload check. The request extends the master request and exposes its
 * code as PromotionRequestCode. Salaries here are double, while the other financial amounts in
 * this model are decimal.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class PromotionRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Cast to int when stored in MasterRequestCode.
        /// </summary>
        public long PromotionRequestCode { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public int NewPositionCode { get; set; }
        public string NewPositionName { get; set; }
        /// <summary>
        /// Must be above zero; the validator does not check it against a band's MinSalary or
        /// MaxSalary.
        /// </summary>
        public double NewSalary { get; set; }
        public int PromotionReasonId { get; set; }
        public string PromotionReasonName { get; set; }
        public int? FactorTypeId { get; set; }
        public int? BandSalaryId { get; set; }
    }

    public class PromotionRequestSignatureGridDto : PromotionRequestDto { }

    public class PromotionRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class PromotionReasonDto : LookupDto { }

    public class FactorTypeDto : LookupDto { }

    public class BandSalaryDto : LookupDto
    {
        public double MinSalary { get; set; }
        public double MaxSalary { get; set; }
    }

    public class FactorTypeAndBandSalaryDto
    {
        public List<FactorTypeDto> FactorTypes { get; set; }
        public List<BandSalaryDto> BandSalaries { get; set; }
    }

    public class PromotionRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<PromotionReasonDto> PromotionReasons { get; set; }
        public FactorTypeAndBandSalaryDto FactorTypeAndBandSalary { get; set; }
    }

    /// <summary>Who the employee to promote is now.</summary>
    public class PromotionRequestEmployeeDataDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int? SectionCode { get; set; }
        public string SectionName { get; set; }
        public int? PositionCode { get; set; }
        public string PositionName { get; set; }
        public double TotalSalary { get; set; }
    }

    /// <summary>The employee's salary, and the band of the position the promotion (else the employee) is at.</summary>
    public class PromotionEmpSalaryDetailsDto
    {
        public double BasicSalary { get; set; }
        public double Allowances { get; set; }
        public double TotalSalary { get; set; }
        public int? PositionCode { get; set; }
        public double? NewSalary { get; set; }
        public string BandSalaryName { get; set; }
        public double? MinSalary { get; set; }
        public double? MaxSalary { get; set; }
    }

    /// <summary>A position's salary budget (in a section, or all sections) and what its holders' salaries take of it.</summary>
    public class BudgetDto
    {
        public int PositionCode { get; set; }
        public int? SectionCode { get; set; }
        public double Budget { get; set; }
        public double UsedBudget { get; set; }
        /// <summary>
        /// Values are carried as given; e.g. Budget 100000 with UsedBudget 70000 would come with
        /// RemainingBudget 30000, but nothing here computes it.
        /// </summary>
        public double RemainingBudget { get; set; }
    }

    public class CheckPosotionOverloadBudgetDto
    {
        /// <summary>
        /// Result pair for a budget check: the flag, and the remaining budget reported with it.
        /// </summary>
        public bool IsOverloadBudget { get; set; }
        public double RemainingBudget { get; set; }
    }

    public class PromotionRequestValidator : AbstractValidator<PromotionRequestDto>
    {
        public PromotionRequestValidator()
        {
            RuleFor(p => p.NewPositionCode).GreaterThan(0);
            RuleFor(p => p.PromotionReasonId).GreaterThan(0);
            // A new salary of 0 fails; FactorTypeId and BandSalaryId have no rule.
            RuleFor(p => p.NewSalary).GreaterThan(0);
        }
    }
}
