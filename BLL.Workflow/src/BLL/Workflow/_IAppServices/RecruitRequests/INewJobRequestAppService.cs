/*
 * New job request contract whose reads and paged search all use WfNewJobRequestSaveDto, with a
 * save taking the DTO and a separate id, and removal.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface INewJobRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfNewJobRequestSaveDto> GetAll(RequestSearchDto search);
        WfNewJobRequestSaveDto GetDetails(long id);
        WfNewJobRequestSaveDto GetWithOutSigById(long id);
        WfNewJobRequestSaveDto GetById(long id);
        Task SaveNewJobRequest(WfNewJobRequestSaveDto value, long id);
        Task Remove(long id, int actionBy);
    }
}
