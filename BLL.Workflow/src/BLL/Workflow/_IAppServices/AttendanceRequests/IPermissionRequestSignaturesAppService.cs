/*
 * Signature-side contract for permission requests: read one signature or a request's full list,
 * page the user's pending and past signatures as PermissionRequestSignatureGridDto rows, and save
 * a signature.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IPermissionRequestSignaturesAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetPermissionRequestsSignatures(long id);
        PagingResult<PermissionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<PermissionRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
