/*
 * Renew contract request contract with separate Add and Edit, paged search and reads in the save
 * DTO's shape, removal, a contract document read by id, and recommendation types.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface IRenewContractRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfRenewContractRequestSaveDto> GetAll(RequestSearchDto search);
        Task<WfRenewContractRequestSaveDto> GetDetails(long id);
        WfRenewContractRequestSaveDto GetWithOutSigById(long id);
        Task<WfRenewContractRequestSaveDto> GetById(long id);
        Task Add(WfRenewContractRequestSaveDto dto);
        Task Edit(WfRenewContractRequestSaveDto dto);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// Synchronous, and returns the same DTO type as the reads.
        /// </summary>
        WfRenewContractRequestSaveDto DocumentContract(long id);
        List<RecommendationTypeDto> GetRecommendationType();
    }
}
