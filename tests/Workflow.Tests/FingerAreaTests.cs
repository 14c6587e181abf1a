/*
 * Exercises the finger-area endpoints over HTTP through the shared WorkflowHost fixture. The
 * punches are matched to an area by their position, and the tests also cover region lookups,
 * log-ins to project units and checks of Wi-Fi network names. They file an area request into the
 * signature workflow and have a signer correct raw check-in/out rows. Each call passes a user code
 * and reads the reply from the (Status, Body) tuple that Send returns, where Body is a JSON token
 * indexed by field name. The tests act as user 1001 and switch to 1002 only where a signer's view
 * or right is checked.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Finger areas of the sample data: Head Office (200 m around 24.7136, 46.6753, Wi-Fi HQ-Staff), project 900 with units 900 and 901.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class FingerAreaTests
    {
        /// <summary>
        /// One host instance is injected by the xUnit collection fixture and shared by every test
        /// class in WorkflowCollection.
        /// </summary>
        private readonly WorkflowHost _host;

        public FingerAreaTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Builds a punch body for employee 1 on a fixed day. The default position 24.7140, 46.6755
        /// is about 50 m from the Head Office centre, well inside its 200 m radius, so callers
        /// override the coordinates only to punch outside.
        /// </summary>
        private static object Punch(string time, double latitude = 24.7140, double longitude = 46.6755)
            => new { employeeCode = 1, logDate = "2029-04-02T" + time, latitude, longitude };

        /// <summary>
        /// Returns the log ids of area points for that same single day, narrowed by the extra
        /// query. Callers compare the array with Assert.Equal, so the order the server returns
        /// matters.
        /// </summary>
        private async Task<int[]> Points(string query)
            => (await _host.Send(1001, HttpMethod.Get, "FingerArea/GetEmployeeFingerAreaPoint?srchFromDate=2029-04-02&srchToDate=2029-04-02&" + query)).Body
                .Select(p => (int)p["fingerAreaLogId"]).ToArray();

        [Fact]
        public async Task PunchIsSavedWithItsAreaReadInThePointsAndDeleted()
        {
            // The default in-area position makes the server attach the Head Office area to the
            // saved punch, and its name comes back in the reply.
            var punch = (await _host.Send(1001, HttpMethod.Post, "FingerArea", Punch("08:00:00"))).Body;
            Assert.Equal("Head Office", (string)punch["fingerAreaName"]);
            // 25.0, 47.0 is roughly 30 km from Head Office, so the punch saved through the
            // projects action carries a null area id rather than being refused.
            var outside = (await _host.Send(1001, HttpMethod.Post, "FingerArea/FingerAreaLogProjects", Punch("17:00:00", 25.0, 47.0))).Body;
            Assert.Null((int?)outside["fingerAreaId"]);
            var id = (int)punch["fingerAreaLogId"];
            // Both punches are listed for section 10, the morning one first and then the one
            // outside any area, while section 20 has none.
            Assert.Equal(new[] { id, (int)outside["fingerAreaLogId"] }, await Points("sectionCode=10"));
            Assert.Empty(await Points("sectionCode=20"));
            // Deletion is a GET carrying the log id in the query string. After it the employee
            // filter no longer returns that id.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Get, "FingerArea/DeleteFingerAreaCheckPointLog?fingerAreaLogId=" + id)).Status);
            Assert.DoesNotContain(id, await Points("employeeCode=1"));
        }

        [Fact]
        public async Task RegionIsTheAreaHoldingThePositionAndNoneOutside()
        {
            // The point 24.6510, 46.7100 lies in the area of unit 901, which the region endpoint
            // returns.
            var inside = await _host.Send(1001, HttpMethod.Post, "FingerArea/GetFingerAreaRegion", new { latitude = 24.6510, longitude = 46.7100 });
            Assert.Equal(901, (int)inside.Body["fingerAreaId"]);
            // 24.7200 is about 710 m north of the Head Office centre, beyond its 200 m radius and
            // in no other area, so the endpoint answers 204 No Content with no body.
            var outside = await _host.Send(1001, HttpMethod.Post, "FingerArea/GetFingerAreaRegion", new { latitude = 24.7200, longitude = 46.6753 });
            Assert.Equal(HttpStatusCode.NoContent, outside.Status);
        }

        [Fact]
        public async Task LogInInAProjectUnitIsSavedAndListedForTheDay()
        {
            // The units of project 900 come back in this order, with unit 901 named Block B.
            var units = (await _host.Send(1001, HttpMethod.Get, "FingerArea/GetProjectsUnits?fingerAreaProjectsCode=900")).Body;
            Assert.Equal(new[] { "Block A", "Block B" }, units.Select(p => (string)p["name"]));
            var logIn = new { employeeCode = 1, fingerAreaProjectsCode = 900, fingerAreaUnitCode = 901, logInDate = "2029-05-03T09:15:00" };
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "FingerArea/SaveFingerAreaLogInProjects", logIn)).Status);
            // The day listing is keyed by the date alone, so the same employee has nothing on the
            // following day.
            var day = (await _host.Send(1001, HttpMethod.Get, "FingerArea/GetFingerAreaLogInDuringDay?employeeCode=1&Date=2029-05-03")).Body;
            Assert.Equal("Block B", (string)day.Single()["fingerAreaUnitName"]);
            Assert.Empty((await _host.Send(1001, HttpMethod.Get, "FingerArea/GetFingerAreaLogInDuringDay?employeeCode=1&Date=2029-05-04")).Body);
            // Pairing unit 901 with project code 901, a project it is not listed under, is refused
            // with 400.
            var otherProject = new { employeeCode = 1, fingerAreaProjectsCode = 901, fingerAreaUnitCode = 901, logInDate = "2029-05-03T10:00:00" };
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "FingerArea/SaveFingerAreaLogInProjects", otherProject)).Status);
        }

        [Fact]
        public async Task WifiCheckKnowsTheAreasNetworksOnly()
        {
            // Only a network name configured for an area answers true, and any other name answers
            // false.
            Assert.True((bool)(await _host.Send(1001, HttpMethod.Get, "FingerArea/CheckIsLogInFromWifiNetwork?wifiNetworkName=HQ-Staff")).Body);
            Assert.False((bool)(await _host.Send(1001, HttpMethod.Get, "FingerArea/CheckIsLogInFromWifiNetwork?wifiNetworkName=Cafe")).Body);
        }

        [Fact]
        public async Task FingerAreaEmployeeRequestIsFiledWithItsTrackAndNeedsAnArea()
        {
            // Local helper that nests the area id in the navigation object. Request(0) sends no
            // real area and is the refused case at the end of the test.
            object Request(int area) => new { employeeCode = 1, requestDate = "2029-06-01", fingerAreaEmployeeRequestNavigations = new { fingerAreaId = area } };
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "FingerAreaEmployeeRequest", Request(900))).Status);
            // Signer 1002 searches the requests of type 38 waiting for it. The highest master
            // request code is taken as the one just filed.
            var waiting = (await _host.Send(1002, HttpMethod.Post, "MasterRequestsSignatures/GetRequestSignaturesByUser", new { srchRequestType = 38 })).Body["items"];
            var id = waiting.Max(p => (int)p["masterRequestCode"]);
            var request = (await _host.Send(1001, HttpMethod.Get, "FingerAreaEmployeeRequest/GetFingerAreaEmployeeRequestSign/" + id)).Body;
            Assert.Equal("Head Office", (string)request["fingerAreaEmployeeRequestNavigations"]["fingerAreaName"]);
            // The requester's track is copied into the request's signatures in order, 1002 first
            // and then 1003.
            Assert.Equal(new[] { 1002, 1003 }, request["wfMasterRequestsSignatures"].Select(p => (int)p["userCode"]));
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "FingerAreaEmployeeRequest", Request(0))).Status);
        }

        [Fact]
        public async Task RawPunchesAreSeenAndCorrectedByTheEmployeeAndHisSignersOnly()
        {
            // Returns the raw punch ids a given user may see for one day.
            async Task<int[]> Seen(int user) => (await _host.Send(user, HttpMethod.Get, "ChangeInOutAttendance/GetTimeCheckInOutPureData?srchFromDate=2029-03-01&srchToDate=2029-03-01")).Body
                .Select(p => (int)p["timeCheckPureId"]).ToArray();
            // 1001 sees only employee 1's two punches. Signer 1002 also sees 902, which belongs to
            // another employee.
            Assert.Equal(new[] { 900, 901 }, await Seen(1001));
            Assert.Equal(new[] { 900, 901, 902 }, await Seen(1002));
            var corrected = new[] { new { timeCheckPureId = 901, employeeCode = 1, checkDate = "2029-03-01", checkTime = "16:30:00", checkType = 2 } };
            // The update answers with the number of rows it changed, one here.
            Assert.Equal(1, (int)(await _host.Send(1002, HttpMethod.Post, "ChangeInOutAttendance/UpdateTimeCheckInOutPureData", corrected)).Body);
            var stored = (await _host.Send(1001, HttpMethod.Get, "ChangeInOutAttendance/GetTimeCheckInOutPureData?employeeCode=1&srchFromDate=2029-03-01")).Body;
            Assert.Equal("16:30:00", (string)stored.Single(p => (int)p["timeCheckPureId"] == 901)["checkTime"]);
            var others = new[] { new { timeCheckPureId = 902, employeeCode = 2, checkDate = "2029-03-01", checkTime = "08:00:00", checkType = 1 } };
            // 1001 may not correct a punch of employee 2, so the batch is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "ChangeInOutAttendance/UpdateTimeCheckInOutPureData", others)).Status);
        }
    }
}
