/*
 * Files Ahmed's time permissions and checks the normal two-step track, the third signer added past
 * the monthly allowance, editing, deleting and cancelling, and input that is refused. File posts
 * as 1001 and reads the new id from the first search item. Signers reads the ordered user codes of
 * a request's signature steps. Each test files in its own month, so the monthly totals counted by
 * the overload check do not mix between tests.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Permissions of Ahmed (1001): track 1002, then 1003, and 1004 past the monthly allowance (240 minutes of late arrival).</summary>
    [Collection(nameof(WorkflowCollection))]
    public class PermissionRequestTests
    {
        private readonly WorkflowHost _host;

        public PermissionRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Kind and type are both fixed at 1. The date doubles as the request date and the
        /// permission date.
        /// </summary>
        private static object Permission(string day, string from, string to)
            => new { employeeCode = 1, requestDate = day, permissionDate = day, fromTime = from, toTime = to, timePermissionsKindId = 1, timePermissionsTypeId = 1 };

        private async Task<int> File(object permission)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "PermissionRequest", permission)).Status);
            // Relies on the newest request being the first search item.
            return (int)(await _host.Send(1001, HttpMethod.Post, "PermissionRequest/SearchPermissionRequest", new { })).Body["items"][0]["permissionRequestId"];
        }

        private async Task<int[]> Signers(int id)
            => (await _host.Send(1001, HttpMethod.Get, "PermissionRequestSignature/GetPermissionRequestsSignatures/" + id)).Body.Select(p => (int)p["userCode"]).ToArray();

        [Fact]
        public async Task PermissionIsApprovedByItsSignersThroughThePermissionSignatureEndpoints()
        {
            var id = await File(Permission("2026-11-02", "08:00", "09:30"));
            var details = (await _host.Send(1001, HttpMethod.Get, "PermissionRequest/GetDetails/" + id)).Body;
            // Times come back with seconds, so "08:00" is read as "08:00:00".
            Assert.Equal("08:00:00", (string)details["fromTime"]);
            // A 90-minute permission gets only the two normal signers.
            Assert.Equal(new[] { 1002, 1003 }, await Signers(id));
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, "PermissionRequestSignature/GetRequestSignaturesByUser", id));
                var sign = await _host.Send(signer, HttpMethod.Post, "PermissionRequestSignature/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 });
                Assert.Equal(HttpStatusCode.OK, sign.Status);
            }
            // Once both signatures carry status 2, the request's own status becomes 2.
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "PermissionRequest/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, "PermissionRequestSignature/GetRequestHistory", id));
        }

        [Fact]
        public async Task OverloadCheckCountsTheMonthsPermissionsAndAddsTheOverBudgetStep()
        {
            // 08:00 to 11:00 is 180 minutes, which alone is within the 240-minute monthly
            // allowance.
            Assert.False((bool)(await _host.Send(1001, HttpMethod.Post, "PermissionRequest/PermissionRequestIsOverloadBudget", Permission("2026-10-05", "08:00", "11:00"))).Body);
            await File(Permission("2026-10-05", "08:00", "11:00"));
            var past = Permission("2026-10-20", "08:00", "09:30");
            // With the 180 minutes already filed in October, another 90 minutes gives 270, which
            // is past 240.
            Assert.True((bool)(await _host.Send(1001, HttpMethod.Post, "PermissionRequest/PermissionRequestIsOverloadBudget", past)).Body);
            // The same 90 minutes in September is checked against a month with nothing filed, so
            // it is not overload.
            Assert.False((bool)(await _host.Send(1001, HttpMethod.Post, "PermissionRequest/PermissionRequestIsOverloadBudget", Permission("2026-09-20", "08:00", "09:30"))).Body);
            // Filing the October request that is past the allowance adds 1004 as the third signer.
            Assert.Equal(new[] { 1002, 1003, 1004 }, await Signers(await File(past)));
        }

        [Fact]
        public async Task PermissionIsEditedCancelledAndDeletedThroughTheSharedRepository()
        {
            var id = await File(Permission("2026-08-03", "08:00", "09:00"));
            // PUT replaces the times. The read-back then shows the new start time.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "PermissionRequest/" + id, Permission("2026-08-03", "12:00", "13:00"))).Status);
            Assert.Equal("12:00:00", (string)(await _host.Send(1001, HttpMethod.Get, "PermissionRequest/" + id)).Body["fromTime"]);
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Delete, "PermissionRequest/" + id)).Status);
            // After the delete, reading the id answers NoContent rather than a body.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1001, HttpMethod.Get, "PermissionRequest/" + id)).Status);

            var cancelled = await File(Permission("2026-08-04", "08:00", "09:00"));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "PermissionRequest/CancelRequest?id=" + cancelled)).Status);
            // Cancelling sets request status 4.
            Assert.Equal(4, (int)(await _host.Send(1001, HttpMethod.Get, "PermissionRequest/" + cancelled)).Body["requestStatus"]);
        }

        [Fact]
        public async Task PermissionWithoutItsTimeSpanIsRefused()
        {
            // A span whose start and end are equal (10:00 to 10:00) is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "PermissionRequest", Permission("2026-11-03", "10:00", "10:00"))).Status);
        }

        [Fact]
        public void PermissionFormOffersTheCallersEmployeeAndTheLookups()
        {
            var common = _host.Service<IWfCommonAppService>().GetAllCommonPermissionRequest(1001);
            Assert.Equal(1, common.EmployeeCode);
            Assert.Equal(new[] { "Personal", "Official" }, common.TimePermissionsKinds.Select(p => p.Name));
            Assert.Equal(3, common.TimePermissionsTypes.Count);
            Assert.Equal(2, common.InsteadOFTimeSigns.Count);
            Assert.Equal(2, common.PartShifts.Count);
        }
    }
}
