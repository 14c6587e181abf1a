/*
 * Permission request contract with async paged search, reads, save, removal and cancellation. It
 * adds a save that starts from a MissionRequestDto and a budget check on a PermissionRequestDto.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IPermissionRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<PermissionRequestDto>> GetAll(RequestSearchDto search);
        Task<PermissionRequestDto> GetDetails(long id);
        Task<PermissionRequestDto> GetById(long id);
        Task SavePermissionRequest(PermissionRequestDto value, long id);
        Task SavePermissionRequestFromMission(MissionRequestDto value);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        /// <summary>
        /// Returns a bool for the DTO it is given, so callers can ask it before saving.
        /// </summary>
        bool CheckPermissionRequestIsOverloadBudget(PermissionRequestDto value);
    }
}
