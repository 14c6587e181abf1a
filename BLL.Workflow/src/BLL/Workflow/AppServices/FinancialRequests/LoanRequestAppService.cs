/*
 * Serves loan requests through the shared RequestAppService flow and tells the base when a loan
 * passes what its loan type allows. The limit check reads the LoanType row for its maximum
 * installments, its salary multiple and whether allowances count. It then compares the amount
 * against that multiple of the employee's counted monthly salary from EmployeeSalary. A missing
 * loan type or salary row throws a BusinessException.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class LoanRequestAppService : RequestAppService<LoanRequestDto>, ILoanRequestAppService
    {
        public LoanRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.LoanRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.LoanRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.LoanRequestNavigations, changed.LoanRequestNavigations);

        protected override bool IsOverloadBudget(LoanRequestDto dto) => CheckLoanRequestIsOverloadBudget(dto);

        public PagingResult<LoanRequestDto> GetAll(RequestSearchDto search) => Search<LoanRequestDto>(search);

        public Task<LoanRequestDto> GetDetails(long id, int actionBy) => Task.FromResult(FindDetails<LoanRequestDto>(id));

        public Task<LoanRequestDto> GetById(long id) => Task.FromResult(Find<LoanRequestDto>(id));

        public Task SaveLoanRequest(LoanRequestDto value, int countryCode, long id = 0) => Save(value, id);

        /// <summary>The monthly salary the loan type counts (basic, plus allowances when the type includes them) of the employee, or of the caller's employee when none is given.</summary>
        public decimal GetTotalSalaryForEmployee(int actionBy, int loanTypeCode, int employeeId)
        {
            // An employeeId of 0 means the employee whose UserCode is actionBy.
            var employeeCode = employeeId != 0 ? employeeId
                : UnitOfWork.Query<Employee>().Where(p => p.UserCode == actionBy).Select(p => p.EmployeeCode).FirstOrDefault();
            var type = LoanType(loanTypeCode);
            var salary = UnitOfWork.Query<EmployeeSalary>().FirstOrDefault(p => p.EmployeeCode == employeeCode)
                ?? throw new BusinessException("The employee's salary was not found.");
            // Example: a basic salary of 1000 and allowances of 300 give 1300 when the type
            // includes allowances, and 1000 when it does not.
            return (decimal)(salary.BasicSalary + (type.IncludesAllowances ? salary.Allowances : 0));
        }

        /// <summary>Whether the loan passes what its type allows: more installments, or more than the multiple of the counted salary.</summary>
        public bool CheckLoanRequestIsOverloadBudget(LoanRequestDto value)
        {
            var type = LoanType(value.LoanTypeCode);
            // Example: a type allowing 12 installments at 3 times the salary, with a counted
            // salary of 1300, caps the amount at 3900. Either 24 installments or an amount of 4000
            // passes the budget, while exactly 3900 does not. When the installments already exceed
            // the limit, || skips the salary lookup and its possible exception.
            return value.InstallmentsCount > type.MaxInstallments
                || value.Amount > type.SalaryMultiple * GetTotalSalaryForEmployee(0, value.LoanTypeCode, value.EmployeeCode);
        }

        private LoanType LoanType(int loanTypeCode)
            => UnitOfWork.Query<LoanType>().FirstOrDefault(p => p.Id == loanTypeCode) ?? throw new BusinessException("The loan type was not found.");
    }
}
