/*
 * Follows a compensation request for working a rest day. It is filed, edited, and approved by 1002
 * then 1003 on the ordinary signature track. It is then signed again on a final track that accepts
 * signatures only once a punch exists for that day. Other tests check which allowance types fit a
 * date, that an allowance type outside them or a missing one is refused, and what the common forms
 * offer. Send wraps the host's Send, and Sign always posts status 2 for the given request id.
 */
using BLL.Workflow._IAppServices;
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
    /// <summary>Compensations of Ahmed (1001, employee 1, resting on Friday and Saturday): track and final track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class CompensationRequestForADayOfRestTests
    {
        private readonly WorkflowHost _host;

        public CompensationRequestForADayOfRestTests(WorkflowHost host) => _host = host;

        private const string Api = "CompensationRequestForADayOfRest", Sig = "CompensationDayOfRestRequestSignature/", Final = "CompensationRequestFinalDayRestSignature/";

        private static object Compensation(string day, int allowanceTypeId)
            => new { employeeCode = 1, requestDate = day, dayOfRestDate = day, allowanceTypeId };

        private Task<(HttpStatusCode Status, Newtonsoft.Json.Linq.JToken Body)> Send(int userCode, HttpMethod method, string url, object body = null) => _host.Send(userCode, method, url, body);

        private async Task<HttpStatusCode> Sign(int userCode, string url, int id) => (await Send(userCode, HttpMethod.Post, url, new { masterRequestCode = id, signatureStatus = 2 })).Status;

        [Fact]
        public async Task CompensationIsApprovedThenFinallySignedOnceTheDayWasWorked()
        {
            // 7 April 2028 is a Friday, a rest day of employee 1, so allowance type 1 is accepted
            // here and type 2 on the edit.
            await Send(1001, HttpMethod.Post, Api, Compensation("2028-04-07", 1));
            // The request id comes from the first search item's
            // compensationRequestForADayOfRestId, not a masterRequestCode.
            var id = (int)(await Send(1001, HttpMethod.Post, Api + "/SearchCompensationRequestForADayOfRest", new { })).Body["items"][0]["compensationRequestForADayOfRestId"];
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Put, Api + "/" + id, Compensation("2028-04-07", 2))).Status);
            Assert.Equal(2, (int)(await Send(1001, HttpMethod.Get, Api + "/GetDetails/" + id)).Body["allowanceTypeId"]);
            var steps = (await Send(1001, HttpMethod.Get, Sig + "GetCompensationRequestsSignatures/" + id)).Body;
            Assert.Equal(1002, (int)(await Send(1002, HttpMethod.Get, Sig + "GetSignatureById/" + (int)steps[0]["signatureCode"])).Body["userCode"]);
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, Sig + "GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, await Sign(signer, Sig + "SaveSignature", id));
            }
            Assert.Equal(2, (int)(await Send(1001, HttpMethod.Get, Api + "/GetWithOutSigById/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, Sig + "GetRequestHistory", id));

            // 1002 finds the request on the final track, but before any punch exists for 7 April
            // his final signature is refused with 400.
            Assert.True(await _host.Lists(1002, Final + "GetRequestFinalSignaturesByUser", id));
            var withDetails = (await Send(1002, HttpMethod.Get, Final + "GetCompensationRequestFinalSigWithDetails/" + id)).Body;
            Assert.Equal(1002, (int)withDetails["userCode"]);
            Assert.Equal(new DateTime(2028, 4, 7), (DateTime)withDetails["request"]["dayOfRestDate"]);
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1002, Final + "SaveFinalSignature", id));

            var unitOfWork = _host.Service<IUnitOfWork>();
            // Adds a 09:00 punch for employee 1 on 7 April 2028 directly through the unit of work,
            // and saves it so the endpoints read it.
            unitOfWork.Add(new TimeCheckPure { EmployeeCode = 1, CheckDate = new DateTime(2028, 4, 7), CheckTime = new TimeSpan(9, 0, 0), CheckType = 1 });
            unitOfWork.Save();
            // Even with the punch, 1003 is refused ahead of 1002. Signing 1002 then 1003 succeeds,
            // and both final steps end at status 2.
            Assert.Equal(HttpStatusCode.BadRequest, await Sign(1003, Final + "SaveFinalSignature", id));
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, await Sign(signer, Final + "SaveFinalSignature", id));
            var finalSteps = (await Send(1001, HttpMethod.Get, Final + "GetCompensationRequestsFinalSignatures/" + id)).Body;
            Assert.Equal(new[] { 1002, 1003 }, finalSteps.Select(p => (int)p["userCode"]));
            Assert.All(finalSteps, p => Assert.Equal(2, (int)p["signatureStatus"]));
            Assert.Equal(1003, (int)(await Send(1003, HttpMethod.Get, Final + "GetFinalSignatureById/" + (int)finalSteps[1]["signatureCode"])).Body["userCode"]);
        }

        [Fact]
        public async Task AllowanceTypeFollowsTheDayAndMustFitIt()
        {
            var url = Api + "/GetCompensationAllowanceTypeByDate?employeeCode=1&requestDate=";
            // Friday 14 April 2028 offers allowance types 1 and 2, while Monday 10 April offers
            // only type 3.
            Assert.Equal(new[] { 1, 2 }, (await Send(1001, HttpMethod.Get, url + "2028-04-14")).Body.Select(p => (int)p["id"]));
            Assert.Equal(new[] { 3 }, (await Send(1001, HttpMethod.Get, url + "2028-04-10")).Body.Select(p => (int)p["id"]));
            // Refused with 400: type 3 on a Friday rest day, and a body with no allowanceTypeId at
            // all.
            foreach (var refused in new[] { Compensation("2028-04-14", 3), new { employeeCode = 1, requestDate = "2028-04-14", dayOfRestDate = "2028-04-14" } })
                Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Post, Api, refused)).Status);
        }

        [Fact]
        public void FormsOfferTheCallersEmployeeAndEveryAllowanceType()
        {
            var common = _host.Service<IWfCommonAppService>();
            Assert.Equal(1, common.GetAllCommonFingerPrintRequest(1001).EmployeeCode);
            Assert.Equal(1, common.GetAllCommonCompensationRequestForADayOfRest(1001).EmployeeCode);
            // Unlike the date lookup, the form offers all three allowance types.
            Assert.Equal(new[] { 1, 2, 3 }, common.GetAllCommonCompensationRequestForADayOfRest(1001).AllowanceTypes.Select(p => p.Id));
            Assert.Equal(3, common.GetAllowanceType().Count);
        }
    }
}
