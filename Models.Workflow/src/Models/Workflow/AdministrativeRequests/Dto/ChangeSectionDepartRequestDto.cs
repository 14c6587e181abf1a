/*
 * An empty request DTO with a validator that declares no rules, so every instance passes.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ChangeSectionDepartRequestDto { }

    public class ChangeSectionDepartRequestValidator : AbstractValidator<ChangeSectionDepartRequestDto> { }
}
