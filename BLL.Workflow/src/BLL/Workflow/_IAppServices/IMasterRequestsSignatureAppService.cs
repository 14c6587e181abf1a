/*
 * Generic signature contract over WfMasterRequestDto: one signature, a request's signatures with
 * or without every step, paged queue and history, cancellation, and saving.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsSignatureAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetMasterRequestsSignatures(long masterRequestCode, bool includeAllSteps);
        PagingResult<WfMasterRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<WfMasterRequestDto> GetRequestHistory(RequestSearchDto search);
        /// <summary>
        /// Fills the employees list through the out parameter.
        /// </summary>
        void CancelRequest(WfMasterRequestDto value, out List<int> employees);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
