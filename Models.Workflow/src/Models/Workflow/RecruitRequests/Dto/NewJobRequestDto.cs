/*
 * Asks for a new position name in a section, with locations for the form and a validator on the
 * details.
 */
using FluentValidation;
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewJobRequestDto
    {
        public int SectionCode { get; set; }
        public string PositionName { get; set; }
    }

    public class WfNewJobRequestSaveDto : WfMasterRequestDto
    {
        public NewJobRequestDto NewJobRequestNavigations { get; set; }
    }

    public class NewJobRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<LocationDto> Locations { get; set; }
    }

    public class NewJobRequestValidator : AbstractValidator<NewJobRequestDto>
    {
        public NewJobRequestValidator()
        {
            RuleFor(p => p.SectionCode).GreaterThan(0);
            // A blank or whitespace-only PositionName fails, as does a SectionCode of 0.
            RuleFor(p => p.PositionName).NotEmpty();
        }
    }
}
