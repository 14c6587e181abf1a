/*
 * Bonuses request contract: async paged search, detail and by-id reads as BonusesRequestGridDto,
 * save from a WfBonusesRequestSaveDto plus a separate id, and removal by id and actor.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IBonusesRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<BonusesRequestGridDto>> GetAll(RequestSearchDto search);
        Task<BonusesRequestGridDto> GetDetails(long id);
        Task<BonusesRequestGridDto> GetById(long id);
        Task SaveBonusesRequest(WfBonusesRequestSaveDto value, long id);
        Task Remove(long id, int actionBy);
    }
}
