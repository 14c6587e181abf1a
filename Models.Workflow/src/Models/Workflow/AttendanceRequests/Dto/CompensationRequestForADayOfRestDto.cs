using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CompensationRequestForADayOfRestDto { }

    public class CompensationRequestForADayOfRestValidator : AbstractValidator<CompensationRequestForADayOfRestDto> { }
}
