/*
 * One employee line of an HR financial payment request, with its validator.
 */
using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class FinancialPaymentHrRequestDetailDto
    {
        public int FinancialPaymentHrRequestDetailId { get; set; }
        public int EmployeeCode { get; set; }
        public decimal Amount { get; set; }
        public string Reason { get; set; }
    }

    public class FinancialPaymentHrRequestDetailValidator : AbstractValidator<FinancialPaymentHrRequestDetailDto>
    {
        public FinancialPaymentHrRequestDetailValidator()
        {
            RuleFor(p => p.EmployeeCode).GreaterThan(0);
            RuleFor(p => p.Amount).GreaterThan(0);
            // Reason fails on null, empty or whitespace-only text; Amount and EmployeeCode must be
            // above zero, so 0 fails.
            RuleFor(p => p.Reason).NotEmpty();
        }
    }
}
