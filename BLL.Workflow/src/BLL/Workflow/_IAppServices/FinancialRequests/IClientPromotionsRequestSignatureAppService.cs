/*
 * Client-side signing of promotion requests, where each single read is scoped by a branch id. It
 * offers paged queue and history lists, reads by request or signature id, and saving a signature.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IClientPromotionsRequestSignatureAppService : ILogData, ISendMailData
    {
        PagingResult<PromotionRequestSignatureGridDto> GetPromotionsRequestSignatureByClientUser(RequestSearchDto search);
        PromotionRequestSignatureDto GetPromotionsRequestSignature(int requestId, int branchId, bool toSign);
        PromotionRequestSignatureDto GetSignatureById(long signatureId, int branchId);
        PagingResult<PromotionRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
        /// <summary>
        /// Has the same parameter list and return type as GetPromotionsRequestSignature.
        /// </summary>
        PromotionRequestSignatureDto PreparePromotionRequestSignature(int requestId, int branchId, bool toSign);
    }
}
