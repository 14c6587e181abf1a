using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CombinedVacationsRequestDetailDto { }

    public class CombinedVacationRequestDetailValidator : AbstractValidator<CombinedVacationsRequestDetailDto> { }
}
