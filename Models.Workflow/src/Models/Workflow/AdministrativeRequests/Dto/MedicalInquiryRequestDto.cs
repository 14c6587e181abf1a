using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MedicalInquiryRequestDto { }

    public class MedicalInquiryRequestValidator : AbstractValidator<MedicalInquiryRequestDto> { }
}
