/*
 * Declares the contract for signing air ticket requests and managing the ticket offers attached to
 * them. Signature lookups take long ids, while the offer operations and the two common-data
 * lookups take int codes. The per-user list and the history both return paged air ticket request
 * DTOs from the same search DTO.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IAirTicketRequestSignaturesAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetAirTicketRequestsSignatures(long id);
        PagingResult<AirTicketRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<AirTicketRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
        /// <summary>
        /// Takes an int request code, unlike the long ids used for the signature lookups above.
        /// </summary>
        AirTicketRequestSignAllCommonDto GetAllCommonAirTicketRequestSign(int airTicketRequestCode);
        AirTicketOfferAllCommonDto GetAllCommonAirTicketOffer(int airTicketRequestCode);
        List<AirTicketOfferDto> AirTicketOfferGetAll();
        Task<AirTicketOfferDto> AirTicketOfferGetById(int id);
        Task<AirTicketOfferDetailsDto> AirTicketOfferGetDetails(int id);
        Task AirTicketOfferSave(AirTicketOfferDto value, int id);
        Task AirTicketOfferRemove(int id);
        /// <summary>
        /// Recommend takes an offer code and a bool, and Select takes only the offer code; both are
        /// synchronous and return nothing.
        /// </summary>
        void AirTicketOfferRecommend(int airTicketOfferCode, bool isRecommended);
        void AirTicketOfferSelect(int airTicketOfferCode);
    }
}
