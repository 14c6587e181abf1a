using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PrintBusinessCardRequestDto { }

    public class PrintBusinessCardRequestValidator : AbstractValidator<PrintBusinessCardRequestDto> { }
}
