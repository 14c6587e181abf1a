using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class VehiclesRequestDto { }

    public class VehiclesRequestValidator : AbstractValidator<VehiclesRequestDto> { }
}
