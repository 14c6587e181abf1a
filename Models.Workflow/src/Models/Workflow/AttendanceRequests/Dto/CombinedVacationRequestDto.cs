using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CombinedVacationRequestDto { }

    public class CombinedVacationRequestValidator : AbstractValidator<CombinedVacationRequestDto> { }
}
