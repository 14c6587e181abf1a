/*
 * Declares the contract for penalty request signatures with long ids; the per-user list and the
 * history both return paged penalty signature grid DTOs.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IPenaltyRequestSignaturesAppService : ILogData, ISendMailData
    {
        PenaltyRequestSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetPenaltyRequestSignature(long id);
        PagingResult<PenaltyRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<PenaltyRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search);
        /// <summary>
        /// Saving takes PenaltyRequestSignatureDto, the same type GetSignatureById returns, while
        /// the per-request list uses the shared WfMasterRequestsSignatureDto.
        /// </summary>
        Task SaveSignatureAsync(PenaltyRequestSignatureDto value);
    }
}
