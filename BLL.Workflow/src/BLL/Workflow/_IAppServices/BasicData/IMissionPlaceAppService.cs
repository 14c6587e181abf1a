/*
 * Returns mission place request types for an employee code.
 */
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IMissionPlaceAppService
    {
        List<MissionPlaceRequestTypeDto> GetMissionPlaceRequestType(int employeeCode);
    }
}
