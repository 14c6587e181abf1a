using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>A priced option for an air ticket request; recommending and selecting it are actions of their own.</summary>
    public class AirTicketOfferDto
    {
        public int AirTicketOfferCode { get; set; }
        public int AirTicketRequestCode { get; set; }
        public int AirlineId { get; set; }
        public string AirlineName { get; set; }
        public DateTime FlightDate { get; set; }
        public decimal Price { get; set; }
        public bool IsRecommended { get; set; }
        public bool IsSelected { get; set; }
    }

    public class AirTicketOfferDetailsDto : AirTicketOfferDto
    {
        public AirTicketRequestDto AirTicketRequest { get; set; }
    }

    /// <summary>A new offer's form: the request's travel date and the airlines.</summary>
    public class AirTicketOfferAllCommonDto
    {
        public int AirTicketRequestCode { get; set; }
        public DateTime FlightDate { get; set; }
        public List<AirlineDto> Airlines { get; set; }
    }

    public class AirTicketOfferValidator : AbstractValidator<AirTicketOfferDto>
    {
        public AirTicketOfferValidator()
        {
            RuleFor(p => p.AirTicketRequestCode).GreaterThan(0);
            RuleFor(p => p.AirlineId).GreaterThan(0);
            RuleFor(p => p.FlightDate).NotEmpty();
            RuleFor(p => p.Price).GreaterThan(0);
        }
    }
}
