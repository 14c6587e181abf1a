using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanRequestDto { }

    public class LoanRequestValidator : AbstractValidator<LoanRequestDto> { }
}
