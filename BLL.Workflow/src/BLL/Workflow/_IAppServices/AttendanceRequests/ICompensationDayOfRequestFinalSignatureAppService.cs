/*
 * Declares the contract for final signatures on compensation day-of-rest requests, using the
 * shared WfMasterRequestsSignatureDto for lookups by long id, lists and saving.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICompensationDayOfRequestFinalSignatureAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetFinalSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetCompensationRequestsFinalSignatures(long id);
        PagingResult<CompensationRequestForADayOfRestDto> GetRequestFinalSignaturesByUser(RequestSearchDto search);
        Task SaveFinalSignature(WfMasterRequestsSignatureDto value);
        /// <summary>
        /// An awaitable lookup that returns a details DTO, unlike the synchronous
        /// GetFinalSignatureById.
        /// </summary>
        Task<CompensationRequestFinalDayRestSignatureDto> GetFinalSigWithDetails(long id);
    }
}
