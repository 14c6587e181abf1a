using FluentValidation;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class TransferRequestDto { }

    public class TransferRequestValidator : AbstractValidator<TransferRequestDto> { }
}
