using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class FinancialPaymentRequestDto { }

    public class FinancialPaymentRequestValidator : AbstractValidator<FinancialPaymentRequestDto> { }
}
