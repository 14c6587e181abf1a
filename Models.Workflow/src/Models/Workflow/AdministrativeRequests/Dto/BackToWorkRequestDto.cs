using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class BackToWorkRequestDto { }

    public class BackToWorkRequestValidator : AbstractValidator<BackToWorkRequestDto> { }
}
