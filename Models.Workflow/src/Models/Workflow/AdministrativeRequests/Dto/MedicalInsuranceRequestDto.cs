using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MedicalInsuranceRequestDto { }

    public class MedicalInsuranceRequestValidator : AbstractValidator<MedicalInsuranceRequestDto> { }
}
