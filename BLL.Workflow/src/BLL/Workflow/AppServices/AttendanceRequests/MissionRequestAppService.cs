/*
 * Lists and reads missions, which are not a request type of their own: they are vacation or
 * permission requests whose detail carries a mission place. Both reads share one filter and one
 * repository built over both details, and the single read also matches the request type the caller
 * names.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>Missions: the vacations and permissions that were filed with a mission place.</summary>
    public class MissionRequestAppService : WorkflowAppService, IMissionRequestAppService
    {
        public MissionRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Kept as an expression so it can be applied inside the query; a request counts when
        /// either of its details has a mission place.
        /// </summary>
        private static readonly Expression<Func<WfMasterRequest, bool>> IsMission
            = p => p.CombinedVacationRequestNavigations.MissionPlaceId != null || p.PermissionRequestNavigations.MissionPlaceId != null;

        private RequestRepo Missions => UnitOfWork.Requests(p => p.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails, p => p.PermissionRequestNavigations);

        /// <summary>
        /// The search filter runs first, then the mission filter, then paging, so pages hold
        /// missions only.
        /// </summary>
        public Task<PagingResult<MissionRequestDto>> GetAll(RequestSearchDto search)
            => Task.FromResult(Page<MissionRequestDto>(Missions.GetAll(SearchModel(search)).Where(IsMission), search));

        public MissionRequestDto GetMissionRequest(long missionRequestId, int requestTypeId)
            => Mapper.Map<MissionRequestDto>(Missions.GetMasterRequestById((int)missionRequestId).Where(IsMission).FirstOrDefault(p => p.RequestTypeCode == requestTypeId));
    }
}
