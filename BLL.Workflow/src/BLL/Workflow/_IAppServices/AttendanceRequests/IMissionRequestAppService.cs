/*
 * Mission request contract: an async paged search, and a synchronous read of one request chosen by
 * both its id and its request type.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IMissionRequestAppService
    {
        Task<PagingResult<MissionRequestDto>> GetAll(RequestSearchDto search);
        MissionRequestDto GetMissionRequest(long missionRequestId, int requestTypeId);
    }
}
