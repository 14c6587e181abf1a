using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class FinancialPaymentHrRequestDto { }

    public class FinancialPaymentHrRequestValidator : AbstractValidator<FinancialPaymentHrRequestDto> { }
}
