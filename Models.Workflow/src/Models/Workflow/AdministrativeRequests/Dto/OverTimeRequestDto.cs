using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestDto { }

    public class OverTimeRequestValidator : AbstractValidator<OverTimeRequestDto> { }
}
