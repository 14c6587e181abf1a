/*
 * Files a fingerprint request, edits and reads it, then approves it step by step through the
 * FingerPrintRequestSignature endpoints. It ends by reading the data layer through IUnitOfWork to
 * check that approval wrote the edited punch as a raw TimeCheckPure row. The request id is taken
 * from the first search item, so the newest request has to sort first. A second test shows that a
 * request without its time is refused.
 */
using DAL.Workflow;
using DAL.Workflow.Entities;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Fingerprint requests of Ahmed (1001, employee 1): track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class FingerPrintRequestTests
    {
        private readonly WorkflowHost _host;

        public FingerPrintRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Builds a body for employee 1 in which the request day and the punch day are the same;
        /// checkType defaults to 1.
        /// </summary>
        private static object Punch(string day, string time, int checkType = 1)
            => new { employeeCode = 1, requestDate = day, fingerPrintDate = day, fingerPrintTime = time, checkType };

        [Fact]
        public async Task FingerPrintIsEditedThenApprovedThroughItsSignatureEndpointsAndRecordsThePunch()
        {
            await _host.Send(1001, HttpMethod.Post, "FingerPrintRequest", Punch("2028-02-01", "08:05"));
            // The first search item is taken as the request just filed.
            var id = (int)(await _host.Send(1001, HttpMethod.Post, "FingerPrintRequest/SearchFingerPrintRequest", new { })).Body["items"][0]["fingerPrintRequestId"];
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "FingerPrintRequest/" + id, Punch("2028-02-01", "16:30", 2))).Status);
            // The time sent as "16:30" by the edit is stored and read back with seconds.
            Assert.Equal("16:30:00", (string)(await _host.Send(1001, HttpMethod.Get, "FingerPrintRequest/GetDetails/" + id)).Body["fingerPrintTime"]);

            var sig = "FingerPrintRequestSignature/";
            var steps = (await _host.Send(1001, HttpMethod.Get, sig + "GetFingerPrintRequestSignature/" + id)).Body;
            Assert.Equal(new[] { 1002, 1003 }, steps.Select(p => (int)p["userCode"]));
            // Looking up the first step's signature code returns 1002 as its userId.
            Assert.Equal(1002, (int)(await _host.Send(1002, HttpMethod.Get, sig + "GetSignatureById/" + (int)steps[0]["signatureCode"])).Body["userId"]);
            var approve = new { masterRequestCode = id, signatureStatus = 2 };
            // 1003 signs second, so its approval before 1002 has signed is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1003, HttpMethod.Post, sig + "SaveSignature", approve)).Status);
            foreach (var signer in new[] { 1002, 1003 })
            {
                // Each signer finds the request waiting only once its own step is due, so the loop
                // order 1002 then 1003 is required.
                Assert.True(await _host.Lists(signer, sig + "GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, sig + "SaveSignature", approve)).Status);
            }
            // After both approvals the request's status is 2, the same value sent as
            // signatureStatus.
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "FingerPrintRequest/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, sig + "GetRequestHistory", id));
            // Exactly one raw row matches the edited time and check type, so approval used the
            // edited values and not the original 08:05 punch.
            Assert.Single(_host.Service<IUnitOfWork>().Query<TimeCheckPure>(),
                p => p.EmployeeCode == 1 && p.CheckDate == new DateTime(2028, 2, 1) && p.CheckTime == new TimeSpan(16, 30, 0) && p.CheckType == 2);
        }

        [Fact]
        public async Task FingerPrintWithoutItsTimeIsRefused()
        {
            // The body carries no fingerPrintTime and is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "FingerPrintRequest", new { employeeCode = 1, requestDate = "2028-02-02", fingerPrintDate = "2028-02-02", checkType = 1 })).Status);
        }
    }
}
