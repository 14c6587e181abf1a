/*
 * Signature-side loan request contract. Here even the single signature read is async, and both
 * paged lists return LoanRequestDto rows.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface ILoanRequestSignaturesAppService : ILogData, ISendMailData
    {
        Task<WfMasterRequestsSignatureDto> GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetLoanRequestsSignatures(long id);
        PagingResult<LoanRequestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<LoanRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
