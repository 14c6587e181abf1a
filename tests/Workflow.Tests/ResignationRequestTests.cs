/*
 * Drives the resignation workflow end to end over HTTP through WorkflowHost.Send, acting as
 * different user codes. File posts a request and reads back its code. The main test has two
 * signers sign it in turn and checks the new status. It then follows the clearance request that
 * opens for the same resignation through its own two signatures. Other tests cover a last
 * signature refused when no clearance track exists, an edit, a missing last working day, and the
 * vacation balance read over HTTP and straight from IWfCommonAppService.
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
    /// <summary>Ahmed (1001) resigns to 1002 then 1003 and is cleared by 1002 then 1003; Sara (1004) resigns to 1003 and has no clearance track.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class ResignationRequestTests
    {
        private readonly WorkflowHost _host;

        public ResignationRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// The anonymous object is serialized as JSON, so its camelCase property names are the
        /// field names the API binds.
        /// </summary>
        private static object Resignation(int employee, string lastDay) => new { employeeCode = employee, requestDate = "2031-03-01", lastWorkingDate = lastDay, resignationReasonId = 1 };

        /// <summary>
        /// Reads always go out as user 1001 and return only the parsed body.
        /// </summary>
        private async Task<JToken> Get(string url) => (await _host.Send(1001, HttpMethod.Get, url)).Body;

        private async Task<HttpStatusCode> Post(int user, string url, object body) => (await _host.Send(user, HttpMethod.Post, url, body)).Status;

        /// <summary>
        /// Posts masterRequestCode with signatureStatus 2 to the given signature route and keeps
        /// only the status code.
        /// </summary>
        private Task<HttpStatusCode> Sign(int user, string url, int id) => Post(user, url, new { masterRequestCode = id, signatureStatus = 2 });

        private async Task<int> File(int user, object resignation)
        {
            Assert.Equal(HttpStatusCode.OK, await Post(user, "ResignationRequest", resignation));
            // Takes the first item of an unfiltered search as the request just filed, so this
            // relies on the search listing that request first for the user.
            return (int)(await _host.Send(user, HttpMethod.Post, "ResignationRequest/SearchResignationRequest", new { })).Body["items"][0]["resignationRequestCode"];
        }

        [Fact]
        public async Task ApprovedResignationIsClearedByTheClearanceSigners()
        {
            var id = await File(1001, Resignation(1, "2031-04-30"));
            Assert.Equal("Better offer", (string)(await Get("ResignationRequest/GetDetails/" + id))["resignationReasonName"]);
            // Before anyone signs, a search by 1001 for user 1002's signatures must not contain
            // the new request.
            Assert.DoesNotContain((await _host.Send(1001, HttpMethod.Post, "ResignationRequestSignature/GetRequestSignaturesByUser", new { srchUserId = 1002 })).Body["items"], p => (int)p["masterRequestCode"] == id);
            // Signers go in order; at its turn each must find the request in its own waiting list
            // before its signature is saved.
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, "ResignationRequestSignature/GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, await Sign(signer, "ResignationRequestSignature/SaveSignature", id));
            }
            // After both signatures the status reads 2, while a refused last signature leaves it
            // at 1.
            Assert.Equal(2, (int)(await Get("ResignationRequest/" + id))["requestStatus"]);
            Assert.Contains((await _host.Send(1003, HttpMethod.Post, "ResignationRequestSignature/GetRequestHistory", new { })).Body, p => (int)p["masterRequestCode"] == id);
            // Index 1 is the second signature, which belongs to 1003, the second signer.
            var signature = (await Get("ResignationRequestSignature/GetResignationRequestsSignatures/" + id))[1]["signatureCode"];
            Assert.Equal(1003, (int)(await Get("ResignationRequestSignature/GetSignatureById/" + signature))["userCode"]);

            // Single requires exactly one clearance item for 1002 whose parentRequestCode is the
            // resignation; that item's own masterRequestCode is a separate id, used for the
            // clearance signatures.
            var disclaimer = (int)(await _host.Send(1002, HttpMethod.Post, "DisclaimerRequestSignature/GetDisclaimerRequestSignaturesByUser", new { })).Body["items"]
                .Single(p => (int)p["parentRequestCode"] == id)["masterRequestCode"];
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, await Sign(signer, "DisclaimerRequestSignature/SaveDisclaimerSignature", disclaimer));
            var clearance = await Get("DisclaimerRequestSignature/GetDisclaimerRequestsSignatures/" + id);
            // Clearance signatures are looked up by the resignation id and come back in signing
            // order.
            Assert.Equal(new[] { 1002, 1003 }, clearance.Select(p => (int)p["userCode"]));
            Assert.Equal(2, (int)(await Get("DisclaimerRequestSignature/GetDisclaimerSignatureById/" + clearance[1]["signatureCode"]))["signatureStatus"]);
            Assert.True(await _host.Lists(1003, "MasterRequestsSignatures/GetRequestHistory", disclaimer));
            // User 1004 asking for the details of another user's resignation gets 204 with no
            // body.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1004, HttpMethod.Get, "ResignationRequest/GetDetails/" + id)).Status);
        }

        [Fact]
        public async Task LastApprovalWaitsForAClearanceTrack()
        {
            var id = await File(1004, Resignation(4, "2031-05-31"));
            // The last signer is refused with 400 because this employee has no clearance track,
            // and the request stays in status 1.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1003, "ResignationRequestSignature/SaveSignature", id));
            Assert.Equal(1, (int)(await Get("ResignationRequest/" + id))["requestStatus"]);
        }

        [Fact]
        public async Task ResignationIsEdited()
        {
            var id = await File(1001, Resignation(1, "2031-06-30"));
            // PUT replaces the whole body, and the new last working date is read back below.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "ResignationRequest/" + id, Resignation(1, "2031-07-31"))).Status);
            Assert.Equal(new DateTime(2031, 7, 31), (DateTime)(await Get("ResignationRequest/" + id))["lastWorkingDate"]);
        }

        [Fact]
        public async Task ResignationWithoutItsLastWorkingDayIsRefused()
            => Assert.Equal(HttpStatusCode.BadRequest, await Post(1001, "ResignationRequest", new { employeeCode = 1, requestDate = "2031-03-02", resignationReasonId = 1 }));

        [Fact]
        public async Task VacationBalanceCountsTheEntitlementEarnedByTheDay()
        {
            // An earlier date gives 16.3 and a later one gives 34.5 below, so the balance grows
            // with the days of entitlement earned up to the request date.
            Assert.Equal(16.3m, (decimal)await Get("ResignationRequest/GetEmployeeVacationBalanceForResignation?employeeCode=1&requestDate=2031-07-02"));
            var common = _host.Service<IWfCommonAppService>();
            // Called directly, the service returns the form defaults: three resignation reasons
            // and the balance at that date.
            var form = common.GetAllCommonResignationRequest(1001, new DateTime(2031, 12, 31));
            Assert.Equal((3, 34.5m), (form.ResignationReasons.Count, form.VacationBalance));
            // Employee 2 has a balance of 0 at the same date.
            Assert.Equal(0, common.GetEmployeeVacationBalanceForResignation(2, new DateTime(2031, 12, 31)));
        }
    }
}
