/*
 * The back-to-work detail, carried inside both the filing DTO and the output DTO, and the rule a
 * filed detail must pass.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class BackToWorkRequestDto
    {
        public int MasterRequestCode { get; set; }
        public DateTime BackToWorkDate { get; set; }
    }

    /// <summary>A back-to-work request as filed; ParentRequestCode names the vacation it ends.</summary>
    public class WfBackToWorkRequestSaveDto : WfMasterRequestSaveDto
    {
        public BackToWorkRequestDto BackToWorkRequestNavigations { get; set; }
    }

    public class WfBackToWorkRequestOutPutDto : WfMasterRequestDto
    {
        public BackToWorkRequestDto BackToWorkRequestNavigations { get; set; }
    }

    public class BackToWorkRequestValidator : AbstractValidator<BackToWorkRequestDto>
    {
        public BackToWorkRequestValidator()
        {
            // NotEmpty on a DateTime fails for default(DateTime), so a detail whose date was never
            // set is rejected.
            RuleFor(p => p.BackToWorkDate).NotEmpty();
        }
    }
}
