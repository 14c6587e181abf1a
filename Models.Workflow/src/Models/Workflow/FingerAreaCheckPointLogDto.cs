using FluentValidation;

namespace Models.Workflow
{
    public class FingerAreaCheckPointLogDto { }

    public class FingerAreaCheckPointLogValidator : AbstractValidator<FingerAreaCheckPointLogDto> { }
}
