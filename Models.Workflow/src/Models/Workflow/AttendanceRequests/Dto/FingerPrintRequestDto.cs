using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class FingerPrintRequestDto { }

    public class FingerPrintRequestValidator : AbstractValidator<FingerPrintRequestDto> { }
}
