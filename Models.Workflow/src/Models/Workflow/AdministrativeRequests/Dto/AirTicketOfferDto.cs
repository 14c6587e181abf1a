using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class AirTicketOfferDto { }

    public class AirTicketOfferValidator : AbstractValidator<AirTicketOfferDto> { }
}
