/*
 * Data shapes of an air ticket request: the request itself, built on the shared master request
 * DTO, its signature and airline lookup types, the form data for filing and for signing, and the
 * rules a filed request must pass.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class AirTicketRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Alias of MasterRequestCode: reading or writing either property changes the same value.
        /// </summary>
        public int AirTicketRequestCode { get => MasterRequestCode; set => MasterRequestCode = value; }
        public string FromPlace { get; set; }
        public string ToPlace { get; set; }
        public DateTime TravelDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public int? AirlineId { get; set; }
        public string AirlineName { get; set; }
    }

    public class AirTicketRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class AirlineDto : LookupDto { }

    /// <summary>
    /// The filing form's data: the request date and the airline list to choose from.
    /// </summary>
    public class AirTicketRequestAllCommonDto : RequestsAllCommonDto
    {
        public DateTime RequestDate { get; set; }
        public List<AirlineDto> Airlines { get; set; }
    }

    /// <summary>What a signer sees of an air ticket request: the request and the offers priced for it.</summary>
    public class AirTicketRequestSignAllCommonDto
    {
        public AirTicketRequestDto AirTicketRequest { get; set; }
        public List<AirTicketOfferDto> AirTicketOffers { get; set; }
    }

    public class AirTicketRequestValidator : AbstractValidator<AirTicketRequestDto>
    {
        public AirTicketRequestValidator()
        {
            RuleFor(p => p.FromPlace).NotEmpty();
            RuleFor(p => p.ToPlace).NotEmpty();
            RuleFor(p => p.TravelDate).NotEmpty();
            // Checked only when ReturnDate is set, so a one-way trip with null passes, while a
            // return on 4 May for travel on 5 May fails; a return on the travel day itself passes.
            RuleFor(p => p.ReturnDate).GreaterThanOrEqualTo(p => p.TravelDate).When(p => p.ReturnDate.HasValue);
        }
    }
}
