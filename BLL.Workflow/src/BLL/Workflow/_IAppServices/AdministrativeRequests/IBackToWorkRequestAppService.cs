/*
 * Declares the contract for back-to-work requests, keyed by int ids, with a separate save DTO and
 * output DTO; only saving and removal are awaitable.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IBackToWorkRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfBackToWorkRequestOutPutDto> GetAll(RequestSearchDto search);
        WfBackToWorkRequestOutPutDto GetDetails(int id);
        WfBackToWorkRequestOutPutDto GetWithOutSigById(int id);
        WfBackToWorkRequestOutPutDto GetById(int id);
        /// <summary>
        /// The id defaults to 0, so callers may pass only the DTO.
        /// </summary>
        Task SaveBackToWorkRequest(WfBackToWorkRequestSaveDto value, int id = 0);
        Task Remove(long id, int actionBy);
    }
}
