/*
 * Files, edits and approves a back-to-work request for user 1001 over HTTP, and checks that a
 * request without its day is refused. Unlike the air ticket tests, signing goes through the shared
 * MasterRequestsSignatures route.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Ahmed (1001) back at work: signed by 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class BackToWorkRequestTests
    {
        private readonly WorkflowHost _host;

        public BackToWorkRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// The back-to-work day travels in backToWorkRequestNavigations, beside the header fields.
        /// </summary>
        private static object BackToWork(object detail) => new { employeeCode = 1, requestDate = "2031-09-07", backToWorkRequestNavigations = detail };

        private async Task<HttpStatusCode> Send(int user, HttpMethod method, string url, object body = null) => (await _host.Send(user, method, url, body)).Status;

        private async Task<DateTime> Day(string url) => (DateTime)(await _host.Send(1001, HttpMethod.Get, "BackToWorkRequest/" + url)).Body["backToWorkRequestNavigations"]["backToWorkDate"];

        [Fact]
        public async Task BackToWorkIsEditedAndApprovedThroughTheMasterSignatures()
        {
            Assert.Equal(HttpStatusCode.OK, await Send(1001, HttpMethod.Post, "BackToWorkRequest", BackToWork(new { backToWorkDate = "2031-09-07" })));
            // Takes the first search item's code as the request just filed.
            var id = (int)(await _host.Send(1001, HttpMethod.Post, "BackToWorkRequest/SearchBackToWorkRequest", new { })).Body["items"][0]["masterRequestCode"];
            Assert.Equal(HttpStatusCode.OK, await Send(1001, HttpMethod.Put, "BackToWorkRequest/" + id, BackToWork(new { backToWorkDate = "2031-09-08" })));
            Assert.Equal(new DateTime(2031, 9, 8), await Day("GetDetails/" + id));
            // Both the detail read and the read without signatures must show the edited day
            // 2031-09-08.
            Assert.Equal(new DateTime(2031, 9, 8), await Day("GetWithOutSigById/" + id));
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, await Send(signer, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 }));
            // Status 2 follows only after both signers approve with signature status 2.
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "BackToWorkRequest/" + id)).Body["requestStatus"]);
        }

        /// <summary>
        /// An empty detail object leaves backToWorkDate unset, which is answered with 400.
        /// </summary>
        [Fact]
        public async Task BackToWorkWithoutItsDayIsRefused()
            => Assert.Equal(HttpStatusCode.BadRequest, await Send(1001, HttpMethod.Post, "BackToWorkRequest", BackToWork(new { })));
    }
}
