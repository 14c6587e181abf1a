using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class TaskForceRequestDto
    {
        public class TaskForceRequestValidator : AbstractValidator<TaskForceRequestDto> { }
    }
}
