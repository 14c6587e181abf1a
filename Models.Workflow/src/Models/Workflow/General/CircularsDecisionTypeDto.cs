/*
 * Lookup of circular and decision types, with a validator that has no rules.
 */
using FluentValidation;

namespace Models.Workflow.General
{
    public class CircularsDecisionTypeDto : LookupDto { }

    public class CircularsDecisionTypeValidator : AbstractValidator<CircularsDecisionTypeDto> { }
}
