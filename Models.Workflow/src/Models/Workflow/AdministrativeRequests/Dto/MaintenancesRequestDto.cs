using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MaintenancesRequestDto { }

    public class MaintenancesRequestValidator : AbstractValidator<MaintenancesRequestDto> { }
}
