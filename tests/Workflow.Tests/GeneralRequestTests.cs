/*
 * Tests the general-request workflow: filing, searching and reading a request, then signing,
 * rejecting, cancelling, editing and deleting it through the GeneralRequest and
 * MasterRequestsSignatures endpoints. A request is filed by 1001 and signed by 1002 and then 1003.
 * The tests check who may sign and when, how the request's status changes, and which mails are
 * logged. A few tests call the track services directly through the host's service provider instead
 * of over HTTP. Another test uses a raw client to show that the endpoints refuse calls without a
 * valid token.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.BasicData;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>General requests filed and signed through HTTP. Sample track of Ahmed (1001): 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class GeneralRequestTests
    {
        /// <summary>
        /// Signature status values sent to SaveSignature. The request's requestStatus takes the
        /// same value once the track ends with that decision.
        /// </summary>
        private const int Approve = 2, Reject = 3;
        private readonly WorkflowHost _host;

        public GeneralRequestTests(WorkflowHost host) => _host = host;

        private Task<(HttpStatusCode Status, JToken Body)> Send(int userCode, HttpMethod method, string url, object body = null)
            => _host.Send(userCode, method, url, body);

        /// <summary>
        /// Builds a general request of type 1 for employee 1 whose details text varies. The same
        /// body is reused for the PUT edits.
        /// </summary>
        private static object Request(string details, int code = 0)
            => new { masterRequestCode = code, employeeCode = 1, requestDate = "2026-12-14", generalsRequestNavigations = new { generalRequestTypeCode = 1, requestDetails = details } };

        /// <summary>
        /// Files the request as 1001 and returns the master request code of the first search item,
        /// which is taken to be the request just filed.
        /// </summary>
        private async Task<int> File(string details = "Salary certificate for the bank")
        {
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Post, "GeneralRequest", Request(details))).Status);
            return (int)(await Send(1001, HttpMethod.Post, "GeneralRequest/SearchGeneralRequest", new { })).Body["items"][0]["masterRequestCode"];
        }

        /// <summary>
        /// Returns only the HTTP status, so tests compare it with OK or BadRequest.
        /// </summary>
        private async Task<HttpStatusCode> Sign(int userCode, int id, int status)
            => (await Send(userCode, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = status })).Status;

        /// <summary>
        /// Reads requestStatus as the requester. It is 1 while signing is in progress.
        /// </summary>
        private async Task<int> Status(int id) => (int)(await Send(1001, HttpMethod.Get, "GeneralRequest/" + id)).Body["requestStatus"];

        private Task<bool> Lists(int userCode, string url, int id) => _host.Lists(userCode, url, id);

        [Fact]
        public async Task FiledRequestIsSearchableWithItsTrackCopiedIntoSignatures()
        {
            var id = await File("For the embassy");
            var details = (await Send(1001, HttpMethod.Get, "GeneralRequest/GetDetails/" + id)).Body;
            Assert.Equal("For the embassy", (string)details["generalsRequestNavigations"]["requestDetails"]);
            // The section name comes from employee 1's section in the sample data.
            Assert.Equal("Finance", (string)details["sectionName"]);
            Assert.True((bool)details["isFromMobile"]);
            Assert.Equal(new[] { 1002, 1003 }, details["wfMasterRequestsSignatures"].Select(p => (int)p["userCode"]));
            // Only the first step is opened, with status 1, when the request is filed. The second
            // step stays null until 1002 has signed.
            Assert.Equal(new int?[] { 1, null }, details["wfMasterRequestsSignatures"].Select(p => (int?)p["signatureStatus"]));
            // The read without signatures returns an empty signature list, so FirstOrDefault
            // yields null.
            Assert.Null((await Send(1001, HttpMethod.Get, "GeneralRequest/GetWithOutSigById/" + id)).Body["wfMasterRequestsSignatures"].FirstOrDefault());
            var signatures = (await Send(1001, HttpMethod.Get, "MasterRequestsSignatures/GetMasterRequestsSignatures/" + id)).Body;
            Assert.Equal(2, signatures.Count());
            var first = (await Send(1001, HttpMethod.Get, "MasterRequestsSignatures/GetSignatureById/" + (int)signatures[0]["signatureCode"])).Body;
            Assert.Equal(1002, (int)first["userCode"]);
            // User 1004 is not on the track and does not find the request in its search.
            Assert.False(await Lists(1004, "GeneralRequest/SearchGeneralRequest", id));
        }

        [Fact]
        public async Task SignersApproveStepByStepUntilTheRequestIsApproved()
        {
            var id = await File();
            // Twenty parallel reads alternate between two users. Even i asks as 1001, the
            // requester, and gets false; odd i asks as 1002, the waiting signer, and gets true.
            // For example, i = 3 gives user 1002 and true, which shows the waiting list answers
            // the same under concurrent calls.
            var concurrent = await Task.WhenAll(Enumerable.Range(0, 20).Select(i => Lists(1001 + i % 2, "MasterRequestsSignatures/GetRequestSignaturesByUser", id)));
            Assert.Equal(Enumerable.Range(0, 20).Select(i => i % 2 == 1), concurrent);
            Assert.True(await Lists(1002, "MasterRequestsSignatures/GetRequestSignaturesByUser", id));
            Assert.False(await Lists(1003, "MasterRequestsSignatures/GetRequestSignaturesByUser", id));
            Assert.Equal(HttpStatusCode.OK, await Sign(1002, id, Approve));
            // After the first of two approvals the status is still 1, in progress.
            Assert.Equal(1, await Status(id));
            Assert.True(await Lists(1003, "MasterRequestsSignatures/GetRequestSignaturesByUser", id));
            Assert.Equal(HttpStatusCode.OK, await Sign(1003, id, Approve));
            Assert.Equal(Approve, await Status(id));
            // Once 1003 has signed, the request leaves its waiting list and appears in its
            // history.
            Assert.True(await Lists(1003, "MasterRequestsSignatures/GetRequestHistory", id));
            Assert.False(await Lists(1003, "MasterRequestsSignatures/GetRequestSignaturesByUser", id));
            // The mail log for this request holds one entry per notification, in order: 1002, then
            // 1003, then the requester 1001 after the final approval.
            var mails = _host.Service<IWfCommonAppService>().GetEmailNotificationLog()
                .Where(p => p.MasterRequestCode == id).Select(p => p.UserCode);
            Assert.Equal(new[] { 1002, 1003, 1001 }, mails);
        }

        [Fact]
        public async Task RejectionEndsTheRequest()
        {
            var id = await File();
            Assert.Equal(HttpStatusCode.OK, await Sign(1002, id, Reject));
            Assert.Equal(Reject, await Status(id));
            // A rejected request takes no further signatures, even from the next signer on the
            // track.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1003, id, Approve));
        }

        [Fact]
        public async Task OnlyTheSignerOfTheWaitingStepSignsAndOnlyToApproveOrReject()
        {
            var id = await File();
            // The waiting signer is 1002. 1003 signing too early and 1001, who is not on the
            // track, are both refused.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1003, id, Approve));
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1001, id, Approve));
            // Status 1 is neither Approve nor Reject and is refused, so the request stays in
            // progress.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1002, id, 1));
            Assert.Equal(1, await Status(id));
        }

        [Fact]
        public async Task CancelMarksTheRequestWithWhoAndWhen()
        {
            var id = await File();
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Post, "MasterRequestsSignatures/CancelRequest", new { masterRequestCode = id })).Status);
            var request = (await Send(1001, HttpMethod.Get, "GeneralRequest/" + id)).Body;
            // Cancelling sets requestStatus to 4 and records who cancelled and when. The request
            // then leaves 1002's waiting list and takes no signature.
            Assert.Equal(4, (int)request["requestStatus"]);
            Assert.Equal(1001, (int)request["cancelledBy"]);
            Assert.NotNull((string)request["cancelDate"]);
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1002, id, Approve));
            Assert.False(await Lists(1002, "MasterRequestsSignatures/GetRequestSignaturesByUser", id));
        }

        [Fact]
        public async Task EditAndDeleteWorkUntilSomeoneSigns()
        {
            var id = await File();
            // Before anyone signs, the requester can change the details and delete the request,
            // after which search no longer finds it.
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Put, "GeneralRequest/" + id, Request("Changed"))).Status);
            Assert.Equal("Changed", (string)(await Send(1001, HttpMethod.Get, "GeneralRequest/" + id)).Body["generalsRequestNavigations"]["requestDetails"]);
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Delete, "GeneralRequest/" + id)).Status);
            Assert.False(await Lists(1001, "GeneralRequest/SearchGeneralRequest", id));

            var signed = await File();
            // One approval is enough to lock the request, so both the edit and the delete that
            // follow are refused.
            await Sign(1002, signed, Approve);
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Put, "GeneralRequest/" + signed, Request("Too late"))).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Delete, "GeneralRequest/" + signed)).Status);
        }

        [Fact]
        public async Task InvalidInputIsRefused()
        {
            // Empty details are refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Post, "GeneralRequest", Request(""))).Status);
            // A body for employee 3 without a request date, sent by 1002, is refused with 400.
            var noTrack = new { employeeCode = 3, generalsRequestNavigations = new { generalRequestTypeCode = 1, requestDetails = "x" } };
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1002, HttpMethod.Post, "GeneralRequest", noTrack)).Status);
        }

        [Fact]
        public async Task MarkedActionsNeedAValidToken()
        {
            // A raw client bypasses Send and so carries no bearer token, and its path includes the
            // "workflow/" prefix written out by hand. No header and a malformed token both give
            // 401.
            var anonymous = _host.CreateClient();
            Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync("workflow/GeneralRequest/1")).StatusCode);
            anonymous.DefaultRequestHeaders.Add("Authorization", "Bearer not-a-token");
            Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync("workflow/GeneralRequest/1")).StatusCode);
        }

        [Fact]
        public void TrackIsTheEmployeesOwnElseTheSections()
        {
            var tracks = _host.Service<IWfEmployeeTrackAppService>();
            // Employee 4 has a single-step track to 1003. Employee 1's track for the same request
            // type has 1002 and then 1003, and the first signer's name is read from the step.
            Assert.Equal(new[] { 1003 }, tracks.GetEmployeeTrack(4, 1, false).Steps.Select(p => p.SignerUserCode));
            var section = tracks.GetEmployeeTrack(1, 1, false).Steps;
            Assert.Equal(new[] { 1002, 1003 }, section.Select(p => p.SignerUserCode));
            Assert.Equal("Mona Fathy", section[0].SignerName);
            // Passing true as the third argument gives three steps for the same employee and type
            // instead of two.
            Assert.Equal(3, tracks.GetEmployeeTrack(1, 1, true).Steps.Count);
            // The other-employee track reports employee 1 while carrying the single 1003 step, the
            // same step as employee 4's track above.
            var other = _host.Service<IWfOtherEmployeeTrackAppService>().GetOtherEmployeeTrack(1, 1, 4, false);
            Assert.Equal(1, other.EmployeeCode);
            Assert.Equal(new[] { 1003 }, other.Steps.Select(p => p.SignerUserCode));
        }
    }
}
