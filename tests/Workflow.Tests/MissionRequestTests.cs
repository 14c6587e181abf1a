/*
 * Files missions through MissionRequest and shows that the request type decides what is stored.
 * Type 11 is filed as a combined vacation request and type 2 as a permission request, and the
 * mission id is then read back through those controllers. The mission id is taken from the first
 * search item. The tests also check that mission places are grouped by request type and that a
 * mission without a place is refused.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Missions of Ahmed (1001) in 2027: to the client site as a vacation (11), to the ministry as a permission (2).</summary>
    [Collection(nameof(WorkflowCollection))]
    public class MissionRequestTests
    {
        private readonly WorkflowHost _host;

        public MissionRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Files the mission as 1001 and returns the missionRequestId of the first search item.
        /// </summary>
        private async Task<int> File(object mission)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "MissionRequest", mission)).Status);
            return (int)(await _host.Send(1001, HttpMethod.Post, "MissionRequest/SearchMissionRequest", new { })).Body["items"][0]["missionRequestId"];
        }

        [Fact]
        public async Task MissionIsFiledAsAVacationOrAsAPermissionByItsRequestType()
        {
            var vacation = await File(new { employeeCode = 1, requestDate = "2027-05-01", requestTypeId = 11, missionPlaceId = 1, fromDate = "2027-05-02", toDate = "2027-05-04" });
            // Reading back needs the request type along with the id, to pick the store the mission
            // was filed to.
            var read = (await _host.Send(1001, HttpMethod.Get, $"MissionRequest/GetMissionRequest?missionRequestId={vacation}&requestTypeId=11")).Body;
            Assert.Equal((1, new DateTime(2027, 5, 4)), ((int)read["missionPlaceId"], (DateTime)read["toDate"]));
            // The same id opens a combined vacation request with a single detail line, whose
            // vacation type is 4.
            var line = (await _host.Send(1001, HttpMethod.Get, "CombinedVacationsRequest/" + vacation)).Body["combinedVacationsRequestDetails"].Single();
            Assert.Equal(4, (int)line["vacationTypeId"]);

            // A permission-type mission sends a start and end time instead of a to-date.
            var permission = await File(new { employeeCode = 1, requestDate = "2027-05-05", requestTypeId = 2, missionPlaceId = 2, fromDate = "2027-05-06", fromTime = "09:00", toTime = "12:00" });
            Assert.Equal("09:00:00", (string)(await _host.Send(1001, HttpMethod.Get, $"MissionRequest/GetMissionRequest?missionRequestId={permission}&requestTypeId=2")).Body["fromTime"]);
            var filed = (await _host.Send(1001, HttpMethod.Get, "PermissionRequest/" + permission)).Body;
            // The permission request filed from the mission has kind 2 and type 3 and keeps the
            // mission's place, 2.
            Assert.Equal((2, 3, 2), ((int)filed["timePermissionsKindId"], (int)filed["timePermissionsTypeId"], (int)filed["missionPlaceId"]));
        }

        [Fact]
        public async Task MissionPlacesAreGroupedByTheRequestTypeTheyAreFiledAs()
        {
            // The employee code is passed as the lower-case employeecode query parameter.
            var places = (await _host.Send(1001, HttpMethod.Get, "MissionRequest/GetMissionPlaceRequestType?employeecode=2")).Body;
            // Each group is rendered as "type:places". "11:1,3" means places 1 and 3 are filed as
            // vacations, and "2:2" means place 2 is filed as a permission.
            Assert.Equal(new[] { "11:1,3", "2:2" }, places.Select(p => $"{p["requestTypeId"]}:{string.Join(",", p["missionPlaces"].Select(m => (int)m["id"]))}"));
        }

        [Fact]
        public async Task MissionWithoutAPlaceIsRefused()
        {
            // The mission has no missionPlaceId and is refused with 400.
            var mission = new { employeeCode = 1, requestDate = "2027-05-01", requestTypeId = 11, fromDate = "2027-05-02", toDate = "2027-05-04" };
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "MissionRequest", mission)).Status);
        }
    }
}
