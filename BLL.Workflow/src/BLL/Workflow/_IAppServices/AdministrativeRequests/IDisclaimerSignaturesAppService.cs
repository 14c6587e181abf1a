/*
 * Declares the contract for disclaimer signatures: looking up one signature or all signatures of a
 * request by long id, a paged per-user list of master request DTOs, and saving a signature.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IDisclaimerSignaturesAppService : ILogData, ISendMailData
    {
        Task<DisclaimerSignatureDto> GetDisclaimerSignatureById(long id);
        Task<List<DisclaimerSignatureDto>> GetDisclaimerRequestSignatures(long id);
        PagingResult<WfMasterRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        Task SaveDisclaimerSignature(DisclaimerSignatureDto value);
    }
}
