using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResidenceRequestDto { }

    public class ResidenceRequestValidator : AbstractValidator<ResidenceRequestDto> { }
}
