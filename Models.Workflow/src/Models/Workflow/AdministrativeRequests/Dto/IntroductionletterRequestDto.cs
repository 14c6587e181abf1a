/*
 * An introduction letter's detail, the shapes that carry it, the filing form, and the rule that
 * both of its texts are filled in.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class IntroductionletterRequestDto
    {
        public string DirectedTo { get; set; }
        public string Purpose { get; set; }
    }

    /// <summary>
    /// Built on WfMasterRequestDto rather than WfMasterRequestSaveDto; the output DTO derives from
    /// it unchanged, so filing and output share one shape.
    /// </summary>
    public class WfIntroductionletterRequestSaveDto : WfMasterRequestDto
    {
        public IntroductionletterRequestDto IntroductionletterRequestNavigations { get; set; }
    }

    public class WfIntroductionletterRequestOutPutDto : WfIntroductionletterRequestSaveDto { }

    public class IntroductionLetterRequestAllCommonDto : RequestsAllCommonDto { }

    public class IntroductionletterRequestValidator : AbstractValidator<IntroductionletterRequestDto>
    {
        public IntroductionletterRequestValidator()
        {
            RuleFor(p => p.DirectedTo).NotEmpty();
            RuleFor(p => p.Purpose).NotEmpty();
        }
    }
}
