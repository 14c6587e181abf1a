using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class FingerAreaEmployeeRequestDto { }

    public class FingerAreaEmployeeRequestValidator : AbstractValidator<FingerAreaEmployeeRequestDto> { }
}
