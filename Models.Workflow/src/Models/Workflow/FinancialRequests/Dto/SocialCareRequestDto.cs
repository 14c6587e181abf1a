using FluentValidation;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class SocialCareRequestDto { }

    public class SocialCareRequestValidator : AbstractValidator<SocialCareRequestDto> { }
}
