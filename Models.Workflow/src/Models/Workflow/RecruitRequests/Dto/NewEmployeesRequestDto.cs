using FluentValidation;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewEmployeesRequestDto
    {
        public class NewEmployeesRequestValidator : AbstractValidator<NewEmployeesRequestDto> { }
    }
}
