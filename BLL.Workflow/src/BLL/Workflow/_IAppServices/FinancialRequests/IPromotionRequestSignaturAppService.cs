/*
 * Signature-side promotion contract. The single read returns a PromotionRequestSignatureDto, while
 * the per-request list returns WfMasterRequestsSignatureDto items; both paged lists use
 * PromotionRequestSignatureGridDto.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IPromotionRequestSignaturAppService : ILogData, ISendMailData
    {
        PromotionRequestSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetPromotionRequestSignatures(long id);
        PagingResult<PromotionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<PromotionRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
