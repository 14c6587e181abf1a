using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class NewSectionDepartRequestDto { }

    /// <summary>
    /// No rules: every instance passes validation.
    /// </summary>
    public class NewSectionDepartRequestValidator : AbstractValidator<NewSectionDepartRequestDto> { }
}
