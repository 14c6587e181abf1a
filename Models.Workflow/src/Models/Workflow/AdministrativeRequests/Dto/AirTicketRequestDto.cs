using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class AirTicketRequestDto { }

    public class AirTicketRequestValidator : AbstractValidator<AirTicketRequestDto> { }
}
