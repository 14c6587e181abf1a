using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResignationRequestDto { }

    public class ResignationRequestValidator : AbstractValidator<ResignationRequestDto> { }
}
