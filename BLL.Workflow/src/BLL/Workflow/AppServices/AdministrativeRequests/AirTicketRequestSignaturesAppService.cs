/*
 * Handles the signing side of air ticket requests: listing requests waiting for or signed by a
 * user, returning their signatures, and keeping the airline offers priced against each request.
 * Offer changes go through OpenOffer and OpenRequest. These find the offer's request, call
 * FindOpen on it, and load it with its offers, and edits are then written with UnitOfWork.Save.
 * Mark keeps the recommended and selected flags on at most one offer per request. Offer reads
 * project straight from the query to DTOs, ordered by request code and then offer code.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>The signing of air ticket requests and the offers priced for them while they are in progress.</summary>
    public class AirTicketRequestSignaturesAppService : MasterRequestsSignatureAppService, IAirTicketRequestSignaturesAppService
    {
        public AirTicketRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.AirTicketRequest;
        /// <summary>
        /// Loads each request's air ticket detail and airline, so request DTOs built here carry
        /// both.
        /// </summary>
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.AirTicketRequestNavigations, p => p.AirTicketRequestNavigations.AirlineNavigation);

        public Task<List<WfMasterRequestsSignatureDto>> GetAirTicketRequestsSignatures(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<AirTicketRequestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<AirTicketRequestDto>(search);

        public new PagingResult<AirTicketRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<AirTicketRequestDto>(search);

        public AirTicketRequestSignAllCommonDto GetAllCommonAirTicketRequestSign(int airTicketRequestCode) => new AirTicketRequestSignAllCommonDto
        {
            AirTicketRequest = Mapper.Map<AirTicketRequestDto>(Requests.GetDetails(airTicketRequestCode).FirstOrDefault()),
            AirTicketOffers = Offers<AirTicketOfferDto>().Where(p => p.AirTicketRequestCode == airTicketRequestCode).ToList()
        };

        /// <summary>
        /// The nullable cast makes FirstOrDefault yield null instead of DateTime.MinValue when the
        /// request has no ticket detail row, so that case throws.
        /// </summary>
        public AirTicketOfferAllCommonDto GetAllCommonAirTicketOffer(int airTicketRequestCode) => new AirTicketOfferAllCommonDto
        {
            AirTicketRequestCode = airTicketRequestCode,
            FlightDate = UnitOfWork.Query<AirTicketRequest>().Where(p => p.MasterRequestCode == airTicketRequestCode).Select(p => (DateTime?)p.TravelDate).FirstOrDefault()
                ?? throw new BusinessException("The air ticket request was not found."),
            Airlines = Lookup<Airline, AirlineDto>()
        };

        public List<AirTicketOfferDto> AirTicketOfferGetAll() => Offers<AirTicketOfferDto>().ToList();

        public Task<AirTicketOfferDto> AirTicketOfferGetById(int id) => Task.FromResult(Offers<AirTicketOfferDto>().FirstOrDefault(p => p.AirTicketOfferCode == id));

        public Task<AirTicketOfferDetailsDto> AirTicketOfferGetDetails(int id)
        {
            // The request is attached only when the offer exists, so an unknown code returns null
            // instead of throwing.
            var offer = Offers<AirTicketOfferDetailsDto>().FirstOrDefault(p => p.AirTicketOfferCode == id);
            if (offer != null)
                offer.AirTicketRequest = Mapper.Map<AirTicketRequestDto>(Requests.GetDetails(offer.AirTicketRequestCode).FirstOrDefault());
            return Task.FromResult(offer);
        }

        /// <summary>Adds an offer to the request when id is 0, else changes the airline, date and price of that offer.</summary>
        public Task AirTicketOfferSave(AirTicketOfferDto value, int id)
        {
            // For id 0 a new offer is attached to its request through OpenRequest. Any other id is
            // looked up with OpenOffer through the request it belongs to.
            var offer = id == 0 ? new AirTicketOffer() : OpenOffer(id).Offer;
            if (id == 0)
                OpenRequest(value.AirTicketRequestCode).AirTicketOffers.Add(offer);
            // Only these three fields are written; when editing, the request code in value is
            // ignored, so an offer cannot be moved to another request.
            offer.AirlineId = value.AirlineId;
            offer.FlightDate = value.FlightDate;
            offer.Price = value.Price;
            UnitOfWork.Save();
            // Copies the keys back after Save, so the caller learns the new offer's code and its
            // request code.
            value.AirTicketOfferCode = offer.AirTicketOfferCode;
            value.AirTicketRequestCode = offer.AirTicketRequestCode;
            return Task.CompletedTask;
        }

        public Task AirTicketOfferRemove(int id)
        {
            UnitOfWork.Remove(OpenOffer(id).Offer);
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        public void AirTicketOfferRecommend(int airTicketOfferCode, bool isRecommended) => Mark(airTicketOfferCode, isRecommended, (offer, value) => offer.IsRecommended = value);

        public void AirTicketOfferSelect(int airTicketOfferCode) => Mark(airTicketOfferCode, true, (offer, value) => offer.IsSelected = value);

        /// <summary>Sets a flag of the offer; setting it clears it on the request's other offers, so one offer holds it at most.</summary>
        private void Mark(int airTicketOfferCode, bool value, Action<AirTicketOffer, bool> mark)
        {
            // Example: a request has offers 5, 6 and 7, and 6 is recommended. Mark(7, true) sets 5
            // and 6 to false and 7 to true. Mark(6, false) clears only 6, because the filter
            // yields nothing when value is false.
            var (request, offer) = OpenOffer(airTicketOfferCode);
            foreach (var other in request.AirTicketOffers.Where(p => value && p != offer))
                mark(other, false);
            mark(offer, value);
            UnitOfWork.Save();
        }

        /// <summary>
        /// Ordered before ProjectTo so each caller gets offers grouped by request and then by offer
        /// code, with the DTO mapping run inside the query.
        /// </summary>
        private IQueryable<T> Offers<T>()
            => UnitOfWork.Query<AirTicketOffer>().OrderBy(p => p.AirTicketRequestCode).ThenBy(p => p.AirTicketOfferCode).ProjectTo<T>(Mapper.ConfigurationProvider);

        /// <summary>An air ticket request still in progress, with its offers, as the offers may only change then.</summary>
        private AirTicketRequest OpenRequest(int airTicketRequestCode)
        {
            FindOpen(airTicketRequestCode);
            // First throws when no request has this code; the coalescing throw covers a request of
            // another type, whose air ticket detail is null.
            return UnitOfWork.Requests(p => p.AirTicketRequestNavigations.AirTicketOffers).GetMasterRequestWithOutSigById(airTicketRequestCode).First().AirTicketRequestNavigations
                ?? throw new BusinessException("The request is not an air ticket request.");
        }

        private (AirTicketRequest Request, AirTicketOffer Offer) OpenOffer(int airTicketOfferCode)
        {
            // The nullable cast turns a missing offer into null, so it throws instead of going on
            // with request code 0.
            var requestCode = UnitOfWork.Query<AirTicketOffer>().Where(p => p.AirTicketOfferCode == airTicketOfferCode).Select(p => (int?)p.AirTicketRequestCode).FirstOrDefault()
                ?? throw new BusinessException("The offer was not found.");
            var request = OpenRequest(requestCode);
            // The offer comes from the loaded request's own collection, so Mark can tell it apart
            // by reference from its siblings.
            return (request, request.AirTicketOffers.First(p => p.AirTicketOfferCode == airTicketOfferCode));
        }
    }
}
