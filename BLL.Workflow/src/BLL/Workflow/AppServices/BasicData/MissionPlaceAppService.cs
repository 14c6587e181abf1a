using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.BasicData;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.BasicData
{
    public class MissionPlaceAppService : IMissionPlaceAppService
    {
        private readonly IWfCommonAppService _common;

        public MissionPlaceAppService(IWfCommonAppService common) => _common = common;

        /// <summary>The mission places open to the employee, grouped by the request type a mission there is filed as.</summary>
        public List<MissionPlaceRequestTypeDto> GetMissionPlaceRequestType(int employeeCode)
            => _common.GetMissionPlaceByLevel(employeeCode).GroupBy(p => p.RequestTypeId)
                .Select(p => new MissionPlaceRequestTypeDto { RequestTypeId = p.Key, MissionPlaces = p.ToList() }).ToList();
    }
}
