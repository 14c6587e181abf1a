/*
 * Declares the contract for final signatures on overtime requests, separate from the ordinary
 * signature service, with long ids throughout and a paged list of overtime requests per user.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestFinalSignaturesAppService : ILogData, ISendMailData
    {
        PagingResult<OverTimeRequestDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto search);
        Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id);
        OverTimeRequestFinalSignatureDto GetFinalSignatureById(long id);
        /// <summary>
        /// Returns its own details DTO, not the signature DTO returned by GetFinalSignatureById.
        /// </summary>
        OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long id);
        Task SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto value);
    }
}
