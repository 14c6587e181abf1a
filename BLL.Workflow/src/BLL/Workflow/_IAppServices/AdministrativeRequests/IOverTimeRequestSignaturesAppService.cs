/*
 * Declares the contract for ordinary overtime request signatures, keyed by long ids.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestSignaturesAppService : ILogData, ISendMailData
    {
        /// <summary>
        /// A lookup by one id returns an overtime-specific signature DTO, while the per-request
        /// list and SaveSignature use the shared WfMasterRequestsSignatureDto.
        /// </summary>
        OverTimeRequestSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetOverTimeRequestsSignatures(long id);
        PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        /// <summary>
        /// History comes back as a plain list, not paged like the per-user signatures.
        /// </summary>
        List<OverTimeRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
