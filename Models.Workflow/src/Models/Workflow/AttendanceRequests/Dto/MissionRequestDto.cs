using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class MissionRequestDto { }

    public class MissionRequestValidator : AbstractValidator<MissionRequestDto> { }
}
