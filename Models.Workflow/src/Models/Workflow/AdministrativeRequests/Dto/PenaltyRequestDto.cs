using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PenaltyRequestDto { }

    public class PenaltyRequestValidator : AbstractValidator<PenaltyRequestDto> { }
}
