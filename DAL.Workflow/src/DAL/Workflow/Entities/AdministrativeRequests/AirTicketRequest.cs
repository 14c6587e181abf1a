using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A request for a ticket for a trip; its signers price it in offers.</summary>
    public class AirTicketRequest
    {
        public int MasterRequestCode { get; set; }
        public string FromPlace { get; set; }
        public string ToPlace { get; set; }
        public DateTime TravelDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public int? AirlineId { get; set; }

        public Airline AirlineNavigation { get; set; }
        public List<AirTicketOffer> AirTicketOffers { get; set; } = new List<AirTicketOffer>();
    }

    /// <summary>A priced option for the trip of an air ticket request; one may be recommended and one selected.</summary>
    public class AirTicketOffer
    {
        public int AirTicketOfferCode { get; set; }
        public int AirTicketRequestCode { get; set; }
        public int AirlineId { get; set; }
        public DateTime FlightDate { get; set; }
        public decimal Price { get; set; }
        public bool IsRecommended { get; set; }
        public bool IsSelected { get; set; }

        public Airline AirlineNavigation { get; set; }
    }

    public class Airline : Lookup { }
}
