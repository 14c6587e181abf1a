using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class FinancialPaymentHrRequestDetailDto { }

    public class FinancialPaymentHrRequestDetailValidator : AbstractValidator<FinancialPaymentHrRequestDetailDto> { }
}
