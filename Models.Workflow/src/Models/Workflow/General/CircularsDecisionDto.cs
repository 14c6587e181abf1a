using FluentValidation;

namespace Models.Workflow.General
{
    public class CircularsDecisionDto { }

    public class CircularsDecisionValidator : AbstractValidator<CircularsDecisionDto> { }
}
