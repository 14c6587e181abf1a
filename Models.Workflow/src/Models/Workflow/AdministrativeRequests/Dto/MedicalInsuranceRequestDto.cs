/*
 * A medical insurance request's detail, the DTOs that carry it when filed, shown and listed in a
 * grid, the relation lookup, and the rules a filed detail must pass.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MedicalInsuranceRequestDto
    {
        public string InsuredName { get; set; }
        /// <summary>
        /// Chosen from the MedicalInsuranceRelations list of the filing form;
        /// MedicalInsuranceRelationName is the matching text for display.
        /// </summary>
        public int MedicalInsuranceRelationId { get; set; }
        public string MedicalInsuranceRelationName { get; set; }
    }

    public class WfMedicalInsuranceRequestSaveDto : WfMasterRequestSaveDto
    {
        public MedicalInsuranceRequestDto MedicalInsuranceRequestNavigations { get; set; }
    }

    public class WfMedicalInsuranceRequestOutPutDto : WfMasterRequestDto
    {
        public MedicalInsuranceRequestDto MedicalInsuranceRequestNavigations { get; set; }
    }

    public class MedicalInsuranceRequestOutPutGridDto : WfMedicalInsuranceRequestOutPutDto { }

    public class MedicalInsuranceRelationDto : LookupDto { }

    /// <summary>
    /// The filing form's data: the relations an insured person may have to the employee.
    /// </summary>
    public class MedicalInsuranceRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<MedicalInsuranceRelationDto> MedicalInsuranceRelations { get; set; }
    }

    public class MedicalInsuranceRequestValidator : AbstractValidator<MedicalInsuranceRequestDto>
    {
        public MedicalInsuranceRequestValidator()
        {
            RuleFor(p => p.InsuredName).NotEmpty();
            // Rejects 0, the int default, so a detail with no relation chosen fails, as does an
            // InsuredName that is null, empty or whitespace.
            RuleFor(p => p.MedicalInsuranceRelationId).GreaterThan(0);
        }
    }
}
