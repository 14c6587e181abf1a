using FluentValidation;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewJobRequestDto { }

    public class NewJobRequestValidator : AbstractValidator<NewJobRequestDto> { }
}
