/*
 * Exercises the financial payment request and its HR variant through the API. FileEditAndApprove
 * runs each kind through filing, lookup, editing, checking and approval along its track, with both
 * kinds signed through MasterRequestsSignatures. Other tests then check the saved lines, deletion,
 * the refused bodies and the lookup data. Ahmed's track is 1002 then 1003, and Sara's is 1003 then
 * 1002.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Financial payments of Ahmed (1001; track 1002, then 1003) and HR financial payments of Sara (1004; track 1003, then 1002).</summary>
    [Collection(nameof(WorkflowCollection))]
    public class FinancialPaymentRequestTests
    {
        private readonly WorkflowHost _host;

        public FinancialPaymentRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Two items: the given amount and reason to the employee, and a fixed 120 transport item
        /// to the foundation.
        /// </summary>
        private static object Payment(string reason, decimal amount = 500)
            => new { employeeCode = 1, requestDate = "2035-02-01", financialPaymentRequestNavigations = new[] { new { amount, reason, isToFoundation = false }, new { amount = 120m, reason = "Transport", isToFoundation = true } } };

        /// <summary>
        /// Filed by employee 4 for two employees: the given one at 300 and employee 2 at 200 for
        /// overtime.
        /// </summary>
        private static object HrPayment(string reason, int employee = 1)
            => new { employeeCode = 4, requestDate = "2035-03-01", financialPaymentHrRequestDetailNavigations = new[] { new { employeeCode = employee, amount = 300m, reason }, new { employeeCode = 2, amount = 200m, reason = "Overtime" } } };

        /// <summary>Files the request, finds it in the search, edits it, checks the edit and approves it along the track.</summary>
        private async Task<int> FileEditAndApprove(int user, string type, object filed, object edited, string lines, int[] signers)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(user, HttpMethod.Post, type, filed)).Status);
            // The highest masterRequestCode in the unfiltered search is taken as the request just
            // filed.
            var id = (await _host.Send(user, HttpMethod.Post, type + "/Search" + type, new { })).Body["items"].Max(p => (int)p["masterRequestCode"]);
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(user, HttpMethod.Put, type + "/" + id, edited)).Status);
            var details = (await _host.Send(user, HttpMethod.Get, type + "/GetDetails/" + id)).Body;
            // The edited body must still hold two lines, with the first one's reason changed. The
            // signature steps must list the signers in the given order before each signer approves
            // with status 2 in that order.
            Assert.Equal("Edited", (string)details[lines][0]["reason"]);
            Assert.Equal(2, details[lines].Count());
            Assert.Equal(signers, details["wfMasterRequestsSignatures"].Select(p => (int)p["userCode"]));
            foreach (var signer in signers)
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            Assert.Equal(2, (int)(await _host.Send(user, HttpMethod.Get, type + "/" + id)).Body["requestStatus"]);
            return id;
        }

        [Fact]
        public async Task PaymentWithTwoItemsIsSearchedEditedAndApproved()
        {
            var id = await FileEditAndApprove(1001, "FinancialPaymentRequest", Payment("Medical bill"), Payment("Edited", 650), "financialPaymentRequestNavigations", new[] { 1002, 1003 });
            var request = (await _host.Send(1001, HttpMethod.Get, "FinancialPaymentRequest/GetWithOutSigById/" + id)).Body;
            // The edit raised the first item to 650, while the transport item keeps 120.
            Assert.Equal(new[] { 650m, 120m }, request["financialPaymentRequestNavigations"].Select(p => (decimal)p["amount"]));
        }

        [Fact]
        public async Task UnsignedPaymentIsDeletedWithItsItems()
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "FinancialPaymentRequest", Payment("Deleted"))).Status);
            var id = (await _host.Send(1001, HttpMethod.Post, "FinancialPaymentRequest/SearchFinancialPaymentRequest", new { })).Body["items"].Max(p => (int)p["masterRequestCode"]);
            // The request is deleted before any signature; its GET then answers 204.
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Delete, "FinancialPaymentRequest/" + id)).Status);
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1001, HttpMethod.Get, "FinancialPaymentRequest/" + id)).Status);
        }

        [Fact]
        public async Task HrPaymentForTwoEmployeesIsSearchedEditedAndApprovedAlongItsTrack()
        {
            // The track can be read before anything is filed, and its steps name 1003 then 1002,
            // the order the approval below follows.
            var track = (await _host.Send(1004, HttpMethod.Get, "FinancialPaymentHrRequest/GetFinancialPaymentHrRequestTrak")).Body["steps"];
            Assert.Equal(new[] { 1003, 1002 }, track.Select(p => (int)p["signerUserCode"]));
            var id = await FileEditAndApprove(1004, "FinancialPaymentHrRequest", HrPayment("Bonus"), HrPayment("Edited"), "financialPaymentHrRequestDetailNavigations", new[] { 1003, 1002 });
            Assert.Equal(new[] { 1, 2 }, (await _host.Send(1004, HttpMethod.Get, "FinancialPaymentHrRequest/GetWithOutSigById/" + id)).Body["financialPaymentHrRequestDetailNavigations"].Select(p => (int)p["employeeCode"]));
        }

        [Fact]
        public async Task PaymentsWithoutAnAmountItemsOrKnownEmployeesAreRefused()
        {
            // Refused with 400: a first item of amount 0, an HR line for employee 0, a payment
            // with an empty item list, and an HR line for employee 99.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "FinancialPaymentRequest", Payment("No amount", 0))).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1004, HttpMethod.Post, "FinancialPaymentHrRequest", HrPayment("Nobody", 0))).Status);
            var empty = new { employeeCode = 1, requestDate = "2035-02-01", financialPaymentRequestNavigations = new object[0] };
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "FinancialPaymentRequest", empty)).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1004, HttpMethod.Post, "FinancialPaymentHrRequest", HrPayment("Unknown", 99))).Status);
        }

        [Fact]
        public async Task EmployeeInfoNamesTheFoundationAndTheFormsOfferTheCallersEmployee()
        {
            var info = (await _host.Send(1001, HttpMethod.Get, "FinancialPaymentRequest/GetEmployeeInfo/1")).Body;
            // Employee 1 belongs to the Al Noor Establishment foundation and the Finance section.
            Assert.Equal("Al Noor Establishment", (string)info["foundationName"]);
            Assert.Equal("Finance", (string)info["sectionName"]);
            var common = _host.Service<IWfCommonAppService>();
            Assert.Equal(1, common.GetAllCommonFinancialPaymentRequest(1001).EmployeeCode);
            // Each form is filled for the calling user's own employee: 1001 maps to employee 1,
            // and 1004 to Sara Nabil.
            Assert.Equal("Sara Nabil", common.GetAllCommonFinancialPaymentHrRequest(1004).EmployeeName);
        }
    }
}
