/*
 * Files Ahmed's overtime requests over HTTP and checks how the server classifies them, how they
 * move through the ordinary signatures and then the final signatures, and when they take the
 * longer track. Each test files its own request as user 1001 and reads back its id. The signers
 * then act in track order, each checking its queue first. The day and the span of hours decide
 * both the overtime type and whether signer 1004 is added.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Overtime of Ahmed (1001): track 1002, then 1003, and 1004 past 4 hours; rest days Friday and Saturday.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class OverTimeRequestTests
    {
        /// <summary>
        /// Handed in through the xUnit collection, so every test of this class uses the same host
        /// instance.
        /// </summary>
        private readonly WorkflowHost _host;

        public OverTimeRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// requestDate and overTimeDate are always the same day, and costCenterId is always 1.
        /// isNextDay must be true when timeTo is earlier than timeFrom, as in the 22:00 to 02:00
        /// case below.
        /// </summary>
        private static object OverTime(string day, string from, string to, bool isNextDay = false)
            => new { employeeCode = 1, requestDate = day, overTimeDate = day, timeFrom = from, timeTo = to, isNextDay, costCenterId = 1 };

        /// <summary>
        /// Takes the first item of an empty search, so this relies on the request just filed being
        /// listed first.
        /// </summary>
        private async Task<int> File(object overTime)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "OverTimeRequest", overTime)).Status);
            return (int)(await _host.Send(1001, HttpMethod.Post, "OverTimeRequest/SearchOverTimeRequest", new { })).Body["items"][0]["overTimeRequestId"];
        }

        /// <summary>
        /// Sends signature status 2 (the status the tests go on to expect once a request is
        /// approved) together with the hours actually worked.
        /// </summary>
        private Task<(HttpStatusCode Status, Newtonsoft.Json.Linq.JToken Body)> FinalSign(int signer, int id, double hours)
            => _host.Send(signer, HttpMethod.Post, "OverTimeRequestFinalSignature/SaveOverTimeFinalSignature", new { masterRequestCode = id, signatureStatus = 2, actualHours = hours });

        [Fact]
        public async Task OverTimeIsApprovedThenItsHoursAreConfirmedByTheFinalSignatures()
        {
            // 17:00 to 20:00 on Monday 2030-03-04 gives an hourCount of 3.
            var id = await File(OverTime("2030-03-04", "17:00", "20:00"));
            Assert.Equal(3.0, (double)(await _host.Send(1001, HttpMethod.Get, "OverTimeRequest/GetDetails/" + id)).Body["hourCount"]);
            // The order matters: 1003 is the second step, so 1002 must sign first.
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, "OverTimeRequestSignature/GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, "OverTimeRequestSignature/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            }
            var signed = (await _host.Send(1003, HttpMethod.Post, "OverTimeRequestSignature/GetRequestHistory", new { })).Body.Single(p => (int)p["masterRequestCode"] == id);
            Assert.Equal("Workday", (string)signed["overtimeTypeName"]);

            // A final signature from 1003 before 1002 has given its own is refused, so the final
            // signatures keep the same order as the track.
            Assert.Equal(HttpStatusCode.BadRequest, (await FinalSign(1003, id, 2.5)).Status);
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, "OverTimeRequestFinalSignature/GetOverTimeRequestFinalSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await FinalSign(signer, id, 2.5)).Status);
            }
            // The request ends with the confirmed 2.5 hours, not the 3 that were requested, and
            // with both final signers in track order.
            var details = (await _host.Send(1001, HttpMethod.Get, "OverTimeRequestFinalSignature/GetOverTimeRequestFinalSigWithDetails/" + id)).Body;
            Assert.Equal(2, (int)details["requestStatus"]);
            Assert.Equal(2.5, (double)details["actualHours"]);
            Assert.Equal(new[] { 1002, 1003 }, details["finalSignatures"].Select(p => (int)p["userCode"]));
            var signatures = (await _host.Send(1001, HttpMethod.Get, "OverTimeRequestFinalSignature/GetFinalSignaturesByRequest/" + id)).Body;
            Assert.All(signatures, p => Assert.Equal(2, (int)p["signatureStatus"]));
            var first = (await _host.Send(1001, HttpMethod.Get, "OverTimeRequestFinalSignature/GetFinalSignatureById/" + signatures[0]["signatureCode"])).Body;
            Assert.Equal(2.5, (double)first["actualHours"]);
        }

        /// <summary>
        /// Cases: Monday 17:00 to 19:30 is type 1 with 2.5 hours. Friday 2030-03-08, a rest day,
        /// from 22:00 to 02:00 the next day is type 2 with 4 hours. Monday 2030-09-23 is type 3.
        /// </summary>
        [Theory]
        [InlineData("2030-03-04", "17:00", "19:30", false, 1, 2.5)]
        [InlineData("2030-03-08", "22:00", "02:00", true, 2, 4.0)]
        [InlineData("2030-09-23", "09:00", "12:00", false, 3, 3.0)]
        public async Task OverTimeTypeFollowsTheDateAndTheHoursTheSpan(string day, string from, string to, bool isNextDay, int type, double hours)
        {
            var answer = (await _host.Send(1001, HttpMethod.Get, $"OverTimeRequest/GetOvertimeType?employeecode=1&overtimeDate={day}&stringTimeFrom={from}&stringTimeTo={to}&isNextDay={isNextDay}")).Body;
            Assert.Equal(type, (int)answer["id"]);
            Assert.Equal(hours, (double)answer["hourCount"]);
        }

        [Fact]
        public async Task OverTimePastTheSettingsHoursTakesTheOverBudgetStep()
        {
            // The limit is strict: exactly 4 hours keeps the normal track, while 4.5 hours changes
            // it.
            Assert.False((bool)(await _host.Send(1001, HttpMethod.Get, "OverTimeRequest/CheckOverTimeHoursForChangeTrack?hourCount=4")).Body);
            Assert.True((bool)(await _host.Send(1001, HttpMethod.Get, "OverTimeRequest/CheckOverTimeHoursForChangeTrack?hourCount=4.5")).Body);
            // Saturday 08:00 to 14:00 is 6 hours on a rest day, so the request gets type 2 and,
            // being past 4 hours, gains signer 1004.
            var id = await File(OverTime("2030-03-09", "08:00", "14:00"));
            var overTime = (await _host.Send(1001, HttpMethod.Get, "OverTimeRequest/" + id)).Body;
            Assert.Equal(2, (int)overTime["overtimeTypeId"]);
            var signers = (await _host.Send(1001, HttpMethod.Get, "OverTimeRequestSignature/GetOverTimeRequestsSignatures/" + id)).Body.Select(p => (int)p["userCode"]);
            Assert.Equal(new[] { 1002, 1003, 1004 }, signers);
        }

        [Fact]
        public async Task OverTimeWithoutACostCenterIsRefused()
        {
            // Same fields as the helper but with no costCenterId.
            var status = (await _host.Send(1001, HttpMethod.Post, "OverTimeRequest", new { employeeCode = 1, requestDate = "2030-03-05", overTimeDate = "2030-03-05", timeFrom = "17:00", timeTo = "18:00" })).Status;
            Assert.Equal(HttpStatusCode.BadRequest, status);
        }

        [Fact]
        public void OverTimeFormOffersTheCallersEmployeeCostCentersAndDependOnTypes()
        {
            // The form data for user 1001 resolves to employee 1 and lists the cost centers and
            // dependency types in this order.
            var common = _host.Service<IWfCommonAppService>().GetAllCommonOverTimeRequest(1001);
            Assert.Equal(1, common.EmployeeCode);
            Assert.Equal(new[] { "Head office", "Projects" }, common.CostCenters.Select(p => p.Name));
            Assert.Equal(new[] { "Paid", "Compensatory day off" }, common.OvertimeDependOnTypes.Select(p => p.Name));
        }
    }
}
