/*
 * Contract for the signature side of finger-print requests. It reads one signature by id or every
 * signature of a request, pages the signer's queue and history, and saves a signature.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IFingerPrintRequestSignaturesAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetFingerPrintRequestSignature(long id);
        PagingResult<FingerPrintRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<FingerPrintRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
