using FluentValidation;

namespace Models.Workflow
{
    public class WfMasterRequestDto { }

    public class WfMasterRequestValidator : AbstractValidator<WfMasterRequestDto> { }
}
