using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class PromotionRequestDto { }

    public class PromotionRequestValidator : AbstractValidator<PromotionRequestDto> { }
}
