/*
 * Signature-side contract for new employees requests: one signature, a request's signatures, the
 * user's paged queue as NewEmployeesRequestDto rows, and saving a signature.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface INewEmployeesRequestSignatureService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetNewEmployeesRequestSignature(long id);
        PagingResult<NewEmployeesRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
