/*
 * An empty request DTO whose validator declares no rules, so every instance passes.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ReimbursementRequestDto { }

    public class ReimbursementRequestValidator : AbstractValidator<ReimbursementRequestDto> { }
}
