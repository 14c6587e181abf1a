using FluentValidation;

namespace Models.Workflow
{
    public class FingerAreaLogInProjectDto { }

    public class FingerAreaLogsValidator : AbstractValidator<FingerAreaLogInProjectDto> { }
}
