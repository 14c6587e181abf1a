using FluentValidation;

namespace Models.Workflow.General
{
    public class CircularsDecisionTypeDto { }

    public class CircularsDecisionTypeValidator : AbstractValidator<CircularsDecisionTypeDto> { }
}
