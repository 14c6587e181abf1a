/*
 * Declares the contract for resignation request signatures, keyed by long ids.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IResignationRequestSignaturesAppService : ILogData, ISendMailData
    {
        ResignationRequestSignatureDto GetSignatureById(long id);
        /// <summary>
        /// The per-request list uses the resignation signature DTO, while saving takes the shared
        /// WfMasterRequestsSignatureDto.
        /// </summary>
        Task<List<ResignationRequestSignatureDto>> GetResignationRequestsSignatures(long id);
        PagingResult<ResignationRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        /// <summary>
        /// History is an unpaged list of resignation requests.
        /// </summary>
        List<ResignationRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
