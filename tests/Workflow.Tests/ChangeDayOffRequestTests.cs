/*
 * Files, edits, approves, cancels and deletes changes of the rest day of user 1001 over HTTP, and
 * checks the allowance types the service offers for the old and new day once a change is approved.
 * March 2028 dates are chosen by weekday: the 3rd, 10th, 17th and 24th are Fridays and rest days,
 * and each day moved to is a Monday or Tuesday.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Changes of day off of Ahmed (1001, employee 1, resting on Friday and Saturday): track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class ChangeDayOffRequestTests
    {
        private readonly WorkflowHost _host;

        public ChangeDayOffRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// requestDate repeats dayOffDate; both come from the first argument.
        /// </summary>
        private static object Change(string dayOff, string newDayOff)
            => new { employeeCode = 1, requestDate = dayOff, dayOffDate = dayOff, newDayOffDate = newDayOff };

        private async Task<int> File(object change)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "ChangeDayOffRequest", change)).Status);
            // The first search item is taken as the change just filed; its key is
            // changeDayoffRequestId.
            return (int)(await _host.Send(1001, HttpMethod.Post, "ChangeDayOffRequest/SearchChangeDayOffRequest", new { })).Body["items"][0]["changeDayoffRequestId"];
        }

        /// <summary>
        /// Asks the service directly for the allowance types of a day for employee 1 and keeps only
        /// their ids.
        /// </summary>
        private int[] AllowanceTypes(int year, int month, int day)
            => _host.Service<ICompensationDayOfRequestAppService>().GetCompensationAllowanceTypeByDate(new DateTime(year, month, day), 1).Select(p => p.Id).ToArray();

        [Fact]
        public async Task ApprovedChangeMovesTheRestDay()
        {
            var id = await File(Change("2028-03-03", "2028-03-07"));
            // While unsigned, the target day is moved from Tuesday the 7th to Monday the 6th.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "ChangeDayOffRequest/" + id, Change("2028-03-03", "2028-03-06"))).Status);
            Assert.Equal(new DateTime(2028, 3, 6), (DateTime)(await _host.Send(1001, HttpMethod.Get, "ChangeDayOffRequest/GetDetails/" + id)).Body["newDayOffDate"]);
            var sig = "ChangeDayOffRequestSignature/";
            var steps = (await _host.Send(1001, HttpMethod.Get, sig + "GetChangeDayOffRequestSignatures/" + id)).Body;
            // The first signature step found for the request points back to the same master
            // request code.
            Assert.Equal(id, (int)(await _host.Send(1002, HttpMethod.Get, sig + "GetSignatureById/" + (int)steps[0]["signatureCode"])).Body["masterRequestCode"]);
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, sig + "GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, sig + "SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            }
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "ChangeDayOffRequest/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, sig + "GetRequestHistory", id));

            // After approval the old Friday yields allowance type 3 and the new Monday types 1 and
            // 2.
            Assert.Equal(new[] { 3 }, AllowanceTypes(2028, 3, 3));
            Assert.Equal(new[] { 1, 2 }, AllowanceTypes(2028, 3, 6));
            // A second change of Friday the 3rd, to Wednesday the 8th, is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "ChangeDayOffRequest", Change("2028-03-03", "2028-03-08"))).Status);
        }

        [Fact]
        public async Task ChangeNeedsARestDayMovedToAWorkday()
        {
            // Refused in turn: moving Monday the 13th, a workday; moving Friday the 10th onto
            // Saturday the 11th, itself a rest day; and a change with no new day.
            foreach (var change in new[] { Change("2028-03-13", "2028-03-14"), Change("2028-03-10", "2028-03-11"), new { employeeCode = 1, requestDate = "2028-03-10", dayOffDate = "2028-03-10" } })
                Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "ChangeDayOffRequest", change)).Status);
        }

        [Fact]
        public async Task ChangeIsCancelledAndDeleted()
        {
            var cancelled = await File(Change("2028-03-17", "2028-03-20"));
            // Here cancelling is a GET, where the air ticket tests post it; the request then reads
            // status 4.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Get, "ChangeDayOffRequest/CancelRequest?id=" + cancelled)).Status);
            Assert.Equal(4, (int)(await _host.Send(1001, HttpMethod.Get, "ChangeDayOffRequest/" + cancelled)).Body["requestStatus"]);

            var deleted = await File(Change("2028-03-24", "2028-03-27"));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Delete, "ChangeDayOffRequest/" + deleted)).Status);
            // A deleted request reads back as 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1001, HttpMethod.Get, "ChangeDayOffRequest/" + deleted)).Status);
        }
    }
}
