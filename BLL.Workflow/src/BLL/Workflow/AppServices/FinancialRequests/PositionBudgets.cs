using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.FinancialRequests;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    /// <summary>Positions' salary budgets and employees' salaries, which the promotion form and the promotion track read.</summary>
    internal static class PositionBudgets
    {
        /// <summary>The position's budget in the section (in all sections when none is given) against its holders' salaries.</summary>
        internal static BudgetDto Of(IUnitOfWork unitOfWork, int positionCode, int? sectionCode)
        {
            var budget = unitOfWork.Query<PositionBudget>().Where(p => p.PositionCode == positionCode)
                .WhereIf(sectionCode.HasValue, p => p.SectionCode == sectionCode).Sum(p => p.Budget);
            var holders = unitOfWork.Query<Employee>().Where(p => p.PositionCode == positionCode)
                .WhereIf(sectionCode.HasValue, p => p.SectionCode == sectionCode).Select(p => p.EmployeeCode);
            var used = unitOfWork.Query<EmployeeSalary>().Where(p => holders.Contains(p.EmployeeCode)).Sum(p => p.BasicSalary + p.Allowances);
            return new BudgetDto { PositionCode = positionCode, SectionCode = sectionCode, Budget = budget, UsedBudget = used, RemainingBudget = budget - used };
        }

        internal static bool IsOverloaded(IUnitOfWork unitOfWork, int positionCode, double totalSalary)
            => totalSalary > Of(unitOfWork, positionCode, null).RemainingBudget;

        internal static EmployeeSalary SalaryOf(IUnitOfWork unitOfWork, int employeeCode)
            => unitOfWork.Query<EmployeeSalary>().FirstOrDefault(p => p.EmployeeCode == employeeCode) ?? new EmployeeSalary { EmployeeCode = employeeCode };

        /// <summary>What a holder of the position must meet, in order.</summary>
        internal static List<PositionConditionDto> Conditions(IUnitOfWork unitOfWork, int? positionCode)
            => unitOfWork.Query<PositionCondition>().Where(p => p.PositionCode == positionCode).OrderBy(p => p.Id)
                .Select(p => new PositionConditionDto { Id = p.Id, Name = p.Name, PositionCode = p.PositionCode }).ToList();

        /// <summary>A position or section code the form sends as text; a missing section is none.</summary>
        internal static int? Code(string code, bool required)
        {
            if (int.TryParse(code, out var value))
                return value;
            if (required || !string.IsNullOrWhiteSpace(code))
                throw new BusinessException($"'{code}' is not a valid position or section code.");
            return null;
        }
    }
}
