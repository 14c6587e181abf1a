using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class IntroductionletterRequestDto { }

    public class IntroductionletterRequestValidator : AbstractValidator<IntroductionletterRequestDto> { }
}
