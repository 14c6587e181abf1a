using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class BonusesRequestDto { }

    public class BonusesRequestValidator : AbstractValidator<BonusesRequestDto> { }
}
