using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PermissionRequestDto { }

    public class PermissionRequestValidator : AbstractValidator<PermissionRequestDto> { }
}
