/*
 * A medical inquiry's detail and the DTOs that carry it when filed, shown and listed in a grid,
 * with the rules a filed detail must pass.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MedicalInquiryRequestDto
    {
        public string HospitalName { get; set; }
        public string InquiryDetails { get; set; }
    }

    /// <summary>
    /// Built on WfMasterRequestSaveDto, while the output DTO is built on WfMasterRequestDto; both
    /// carry the same detail.
    /// </summary>
    public class WfMedicalInquiryContractRequestSaveDto : WfMasterRequestSaveDto
    {
        public MedicalInquiryRequestDto MedicalInquiryRequestNavigations { get; set; }
    }

    public class WfMedicalInquiryRequestOutPutDto : WfMasterRequestDto
    {
        public MedicalInquiryRequestDto MedicalInquiryRequestNavigations { get; set; }
    }

    /// <summary>
    /// Adds nothing to the output DTO; grids get the same shape.
    /// </summary>
    public class WfMedicalInquiryRequestOutPutGridDto : WfMedicalInquiryRequestOutPutDto { }

    public class MedicalInquiryRequestValidator : AbstractValidator<MedicalInquiryRequestDto>
    {
        public MedicalInquiryRequestValidator()
        {
            RuleFor(p => p.HospitalName).NotEmpty();
            RuleFor(p => p.InquiryDetails).NotEmpty();
        }
    }
}
