/*
 * Drives combined vacation requests through their HTTP endpoints and the common app service. The
 * tests cover filing, editing, cancelling and deleting a request, approval on the vacation
 * signature track, and a client branch signature followed by a rejection. They also cover the
 * refusal of bad line sets, and the balance, day-off and fingerprint lookups. Vacation and Line
 * build the anonymous request bodies. File posts a request and reads its unitNumber back from the
 * search. Sign posts one signature step to the given signature controller.
 */
using BLL.Workflow._IAppServices;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Vacations in 2027 of Ahmed (1001, employee 1; signers 1002, 1003; rests Fri, Sat) and of Yousef
    /// (1701, employee 701) at client branch 701, whose user 1702 signs before 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class CombinedVacationRequestTests
    {
        private const string Api = "CombinedVacationsRequest", Signatures = "CombinedVacationsRequestSignature";
        private readonly WorkflowHost _host;

        public CombinedVacationRequestTests(WorkflowHost host) => _host = host;

        private static object Line(int type, string from, string to) => new { vacationTypeId = type, fromDate = from, toDate = to };

        private static object Vacation(int employee, params object[] lines)
            => new { employeeCode = employee, requestDate = "2027-01-20", airTicketRequired = true, combinedVacationsRequestDetails = lines };

        private async Task<int> File(int user, object vacation)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(user, HttpMethod.Post, Api, vacation)).Status);
            // Takes the first item of the unfiltered search as the request just filed, so the
            // returned id relies on the search listing the newest request first.
            return (int)(await _host.Send(user, HttpMethod.Post, Api + "/SearchCombinedVacationRequest", new { })).Body["items"][0]["unitNumber"];
        }

        private async Task<JToken> Get(string url, int user = 1001) => (await _host.Send(user, HttpMethod.Get, url)).Body;

        /// <summary>
        /// Reads the type 1 balance of employee 1 over 7 to 10 February 2027, the same span as the
        /// two-line request filed below.
        /// </summary>
        private Task<JToken> AnnualBalance() => Get(Api + "/GetEmployeeVacationBalanceByType?employeeCode=1&requestDate=2027-01-20&minFromDate=2027-02-07&maxToDate=2027-02-10&vacationCode=1");

        private async Task<HttpStatusCode> Sign(int user, string api, int id, int status, string notes = null)
            => (await _host.Send(user, HttpMethod.Post, api + "/SaveSignature", new { masterRequestCode = id, signatureStatus = status, notes })).Status;

        [Fact]
        public async Task TwoLineVacationApprovedThroughTheVacationSignaturesLowersTheBalance()
        {
            var before = (int)(await AnnualBalance())["balance"];
            var id = await File(1001, Vacation(1, Line(1, "2027-02-07", "2027-02-09"), Line(2, "2027-02-10", "2027-02-10")));
            Assert.Equal(2, (await Get($"{Api}/GetDetails/{id}"))["combinedVacationsRequestDetails"].Count());
            // The steps come back in track order, 1002 then 1003, and the loop has each signer
            // find the request and approve it with status 2 in that order.
            Assert.Equal(new[] { 1002, 1003 }, (await Get($"{Signatures}/GetCombinedVacationsRequestSignature/{id}")).Select(p => (int)p["userCode"]));
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, Signatures + "/GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, await Sign(signer, Signatures, id, 2));
            }
            Assert.Equal(2, (int)(await Get($"{Api}/{id}"))["requestStatus"]);
            Assert.Contains((await _host.Send(1003, HttpMethod.Post, Signatures + "/GetRequestHistory", new { })).Body, p => (int)p["unitNumber"] == id);
            var after = await AnnualBalance();
            // The type 1 line runs from Sunday 7 to Tuesday 9 February 2027, three working days,
            // since the employee rests on Friday and Saturday. The type 2 line on 10 February does
            // not touch the type 1 balance. So yearlyDays stays 30 and the balance drops by
            // exactly 3.
            Assert.Equal((30, before - 3), ((int)after["yearlyDays"], (int)after["balance"]));
            Assert.Contains((await Get($"{Api}/GetCombinedVacationRequestForAirTicketRequired?SrchEmployeeId=1"))["items"], p => (int)p["unitNumber"] == id);
        }

        [Fact]
        public async Task VacationIsEditedCancelledAndDeletedAndKeepsToTheConfiguredLines()
        {
            var id = await File(1001, Vacation(1, Line(1, "2027-06-06", "2027-06-07")));
            // The PUT carries one type 3 line, and the read-back shows a single type 3 line, so an
            // edit replaces the lines rather than appending to them.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, $"{Api}/{id}", Vacation(1, Line(3, "2027-06-08", "2027-06-08")))).Status);
            Assert.Equal(3, (int)(await Get($"{Api}/{id}"))["combinedVacationsRequestDetails"].Single()["vacationTypeId"]);
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, $"{Api}/CancelRequest?unitNumber={id}")).Status);
            Assert.Equal(4, (int)(await Get($"{Api}/{id}"))["requestStatus"]);

            var removed = await File(1001, Vacation(1, Line(1, "2027-06-13", "2027-06-14")));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Delete, $"{Api}/{removed}")).Status);
            // A deleted request is no longer found, and its GET answers 204 instead of a body.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1001, HttpMethod.Get, $"{Api}/{removed}")).Status);

            Assert.Equal(5, (int)(await Get(Api + "/GetCombinedVacationRequestConfigParameter"))["maxLines"]);
            // The configured limit is five lines, so six one-day lines for 1 to 6 July 2027 are
            // refused with 400.
            var six = Enumerable.Range(1, 6).Select(p => Line(1, $"2027-07-0{p}", $"2027-07-0{p}")).ToArray();
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, Api, Vacation(1, six))).Status);
        }

        [Fact]
        public async Task ClientBranchSignatureIsPreparedAndSavedForTheBranchsEmployees()
        {
            const string client = "ClientVacationsRequestSignature";
            var id = await File(1701, Vacation(701, Line(1, "2027-08-01", "2027-08-03")));
            Assert.True(await _host.Lists(1702, client + "/GetRequestSignatureByClientUser", id));
            // Branch user 1702 holds the first step of employee 701's request. Asking for it under
            // branch 702 instead of 701 is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1702, HttpMethod.Get, $"{client}/GetCombinedVacationsRequestSignature?unitNumber={id}&branchId=702")).Status);
            var step = (await Get($"{client}/GetCombinedVacationsRequestSignature?unitNumber={id}&branchId=701", 1702)).Single();
            var prepared = await Get($"{client}/PrepareVacationRequestSignature?signID={step["signatureCode"]}&unitNumber={id}&branchId=701", 1702);
            // Preparing the step returns 1702 with signatureStatus 1, together with the whole
            // request, whose single line still ends on 3 August.
            Assert.Equal((1702, 1), ((int)prepared["userCode"], (int)prepared["signatureStatus"]));
            Assert.Equal(new DateTime(2027, 8, 3), (DateTime)prepared["combinedVacationRequest"]["combinedVacationsRequestDetails"].Single()["toDate"]);
            Assert.Equal(HttpStatusCode.OK, await Sign(1702, client, id, 2));
            Assert.Contains((await _host.Send(1702, HttpMethod.Post, client + "/GetRequestHistory", new { })).Body, p => (int)p["unitNumber"] == id);
            Assert.True((bool)(await Get(Signatures + "/GetVacationSignatureConfigParameter"))["rejectionNotesRequired"]);
            // The configuration requires notes on a rejection. So 1003's status 3 without notes is
            // refused, and the same status with notes is accepted, leaving requestStatus 3.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1003, Signatures, id, 3));
            Assert.Equal(HttpStatusCode.OK, await Sign(1003, Signatures, id, 3, "Busy season"));
            Assert.Equal(3, (int)(await Get($"{Api}/{id}"))["requestStatus"]);
        }

        [Fact]
        public async Task SpanShowsItsDaysOffHolidaysAndTheEmployeesBalances()
        {
            var span = await Get(Api + "/GetVacationDayOffAndHoliday?employeeId=1&fromDate=2027-03-07&toDate=2027-03-13");
            // 7 to 13 March 2027 runs from Sunday to Saturday, so Friday 12 and Saturday 13 are
            // the reported days off, alongside three holidays.
            Assert.Equal(new[] { new DateTime(2027, 3, 12), new DateTime(2027, 3, 13) }, span["daysOff"].Select(p => (DateTime)p));
            Assert.Equal(3, span["holidays"].Count());
            var details = await Get(Api + "/GetEmployeeDetailsAndVacationBalance?employeeCode=0&requestDate=2027-01-20&minFromDate=2027-03-07&maxToDate=2027-03-13");
            // With employeeCode 0 the details are still Ahmed Salem's, the caller's employee, with
            // five balances.
            Assert.Equal(("Ahmed Salem", "Finance", 5), ((string)details["employeeName"], (string)details["sectionName"], details["balances"].Count()));
            Assert.Equal(3, details["daysOffAndHolidays"]["holidays"].Count());
            var mona = await Get(Api + "/GetEmployeeVacationBalance?employeeCode=2&requestDate=2027-01-20&minFromDate=2027-03-07&maxToDate=2027-03-13");
            Assert.Equal(new[] { 30, 15, 5, 60, 0 }, mona.Select(p => (int)p["balance"]));
        }

        [Fact]
        public async Task FingerprintCheckFindsPunchesOnlyOnTheRequestedDays()
        {
            async Task<bool> Check(string from, string to)
                => (bool)(await _host.Send(1001, HttpMethod.Post, Api + "/CheckEmpHaveFingerprint", Vacation(1, Line(1, from, to)))).Body;
            // The check is true for 4 to 6 April and false for 6 to 8 April 2027. So it is
            // expected to find a punch on 4 or 5 April and none from 6 to 8 April.
            Assert.True(await Check("2027-04-04", "2027-04-06"));
            Assert.False(await Check("2027-04-06", "2027-04-08"));
        }

        [Fact]
        public async Task VacationWithoutLinesIsRefused()
        {
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, Api, Vacation(1))).Status);
            // Refused with 400: a request with no lines, and a line ending on 1 September before
            // it starts on 2 September.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, Api, Vacation(1, Line(1, "2027-09-02", "2027-09-01")))).Status);
        }

        [Fact]
        public void VacationFormOffersTypesReplacementsAndMissionPlaces()
        {
            var common = _host.Service<IWfCommonAppService>();
            var form = common.GetAllCommonCombinedVacationRequest(1001);
            Assert.Equal((1, 5), (form.EmployeeCode, form.VacationTypes.Count));
            Assert.Contains(701, form.EmployeesReplacement.Select(p => p.Id));
            // Employee 1 is offered 701 as a replacement but never himself.
            Assert.DoesNotContain(1, form.EmployeesReplacement.Select(p => p.Id));
            Assert.Equal("Hourly leave", common.GetVacationTypesByTime().Single().Name);
            Assert.Equal(30, common.GetVacationTypeInfo(1).YearlyDays);
            Assert.Null(common.GetVacationTypeInfo(99));
            // With the second argument 3, only employee 3 is offered; with 1, nobody is.
            Assert.Equal(new[] { 3 }, common.GetEmployeesReplacement(1, 3).Select(p => p.Id));
            Assert.Empty(common.GetEmployeesReplacement(1, 1));
            Assert.Equal(3, common.GetMissionPlace().Count);
            // Level 1 reaches mission places 1 and 2, and level 2 reaches all three.
            Assert.Equal(new[] { 1, 2 }, common.GetMissionPlaceByLevel(1).Select(p => p.Id));
            Assert.Equal(new[] { 1, 2, 3 }, common.GetMissionPlaceByLevel(2).Select(p => p.Id));
        }
    }
}
