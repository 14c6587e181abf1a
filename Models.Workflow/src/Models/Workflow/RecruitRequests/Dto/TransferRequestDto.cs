/*
 * Describes moving an employee from one section to another, optionally to a new position. The file
 * also holds output and grid types that inherit the save body unchanged, form defaults and a
 * validator.
 */
using FluentValidation;
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class TransferRequestDto
    {
        public int FromSectionCode { get; set; }
        public int ToSectionCode { get; set; }
        public int? ToPositionCode { get; set; }
    }

    public class WfTransferRequestSaveDto : WfMasterRequestDto
    {
        public TransferRequestDto TransferRequestNavigations { get; set; }
    }

    public class WfTransferRequestOutPutDto : WfTransferRequestSaveDto { }

    public class TransferRequestOutPutGridDto : WfTransferRequestOutPutDto { }

    /// <summary>
    /// A lookup row tied to a position by PositionCode.
    /// </summary>
    public class PositionConditionDto : LookupDto
    {
        public int PositionCode { get; set; }
    }

    /// <summary>The form's defaults for the employee to transfer: the section he leaves, and the locations to choose the new one from.</summary>
    public class TransferRequestAllCommonDto : RequestsAllCommonDto
    {
        public int? SectionCode { get; set; }
        public string SectionName { get; set; }
        public List<LocationDto> Locations { get; set; }
    }

    public class TransferRequestValidator : AbstractValidator<TransferRequestDto>
    {
        public TransferRequestValidator()
        {
            RuleFor(p => p.FromSectionCode).GreaterThan(0);
            // The target must be set and must differ from the source: moving from section 4 to 4
            // fails, and 4 to 7 passes. ToPositionCode has no rule.
            RuleFor(p => p.ToSectionCode).GreaterThan(0).NotEqual(p => p.FromSectionCode);
        }
    }
}
