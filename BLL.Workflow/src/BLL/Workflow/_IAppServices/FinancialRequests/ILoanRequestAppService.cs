/*
 * Loan request contract: paged search, reads, save, removal, cancellation, a salary total and a
 * budget-overload check.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface ILoanRequestAppService : ILogData, ISendMailData
    {
        PagingResult<LoanRequestDto> GetAll(RequestSearchDto search);
        Task<LoanRequestDto> GetDetails(long id, int actionBy);
        Task<LoanRequestDto> GetById(long id);
        /// <summary>
        /// countryCode is required, while id defaults to 0.
        /// </summary>
        Task SaveLoanRequest(LoanRequestDto value, int countryCode, long id = 0);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        /// <summary>
        /// Returns a decimal total worked out from the actor, the loan type code and the employee
        /// id.
        /// </summary>
        decimal GetTotalSalaryForEmployee(int actionBy, int loanTypeCode, int employeeId);
        bool CheckLoanRequestIsOverloadBudget(LoanRequestDto value);
    }
}
