/*
 * An empty scholarship type and a validator with no rules, so every instance passes.
 */
using FluentValidation;

namespace Models.Workflow.BasicData.Dto
{
    public class ScholarshipTypeDto { }

    public class ScholarshipTypeValidator : AbstractValidator<ScholarshipTypeDto> { }
}
