/*
 * Serves promotion requests through the shared RequestAppService flow, with a repository that
 * reaches each request's new position and promotion reason. Over-budget is judged by
 * PositionBudgets against the new position's remaining budget across all sections. For example,
 * budgets of 5000 and 3000 in two sections, with holders' salaries of 6500, leave 1500, so a new
 * salary of 1600 is over budget. It also reads an employee's section, position and total salary
 * for the form.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class PromotionRequestAppService : RequestAppService<PromotionRequestDto>, IPromotionRequestAppService
    {
        public PromotionRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.PromotionRequest;
        /// <summary>
        /// Both paths run through one promotion row per request, so each request carries a single
        /// new position and reason.
        /// </summary>
        protected override IRequestRepo Repo => UnitOfWork.Requests(
            p => p.PromotionRequestNavigations.NewPositionNavigation, p => p.PromotionRequestNavigations.PromotionReasonNavigation);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.PromotionRequestNavigations, changed.PromotionRequestNavigations);

        /// <summary>A new salary past what is left of the new position's budget adds the track's over-budget steps.</summary>
        protected override bool IsOverloadBudget(PromotionRequestDto dto) => PositionBudgets.IsOverloaded(UnitOfWork, dto.NewPositionCode, dto.NewSalary);

        public PagingResult<PromotionRequestDto> GetAll(RequestSearchDto search) => Search<PromotionRequestDto>(search);

        public PromotionRequestDto GetDetails(long id) => FindDetails<PromotionRequestDto>(id);

        public PromotionRequestDto GetById(long id) => Find<PromotionRequestDto>(id);

        public Task SavePromotionRequest(PromotionRequestDto value, long id = 0) => Save(value, id);

        public PromotionRequestEmployeeDataDto GetPromotionRequestEmployeeData(int employeeCode)
        {
            // Section and position are loaded with the employee so their names can be read; the ?.
            // below covers an employee with neither set.
            var employee = UnitOfWork.Query<Employee>().Include(p => p.SectionCodeNavigation).Include(p => p.PositionCodeNavigation)
                .FirstOrDefault(p => p.EmployeeCode == employeeCode) ?? throw new BusinessException("The employee was not found.");
            // An employee with no salary row gets a new EmployeeSalary with only the code set,
            // rather than an exception.
            var salary = PositionBudgets.SalaryOf(UnitOfWork, employeeCode);
            return new PromotionRequestEmployeeDataDto
            {
                EmployeeCode = employee.EmployeeCode,
                EmployeeName = employee.EmployeeName,
                SectionCode = employee.SectionCode,
                SectionName = employee.SectionCodeNavigation?.SectionName,
                PositionCode = employee.PositionCode,
                PositionName = employee.PositionCodeNavigation?.PositionName,
                TotalSalary = salary.BasicSalary + salary.Allowances
            };
        }
    }
}
