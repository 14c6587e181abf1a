using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class GeneralRequestDto { }

    public class GeneralRequestValidator : AbstractValidator<GeneralRequestDto> { }
}
