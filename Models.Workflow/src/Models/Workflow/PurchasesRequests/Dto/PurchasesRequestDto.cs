/*
 * An empty purchases request and a validator with no rules.
 */
using FluentValidation;

namespace Models.Workflow.PurchasesRequests.Dto
{
    public class PurchasesRequestDto { }

    public class PurchasesRequestValidator : AbstractValidator<PurchasesRequestDto> { }
}
