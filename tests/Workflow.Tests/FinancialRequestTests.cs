/*
 * Covers loan, bonuses and social care requests filed by 1001 for employee 1. They are approved by
 * 1002 then 1003 through either the loan signature controller or MasterRequestsSignatures. The
 * tests also check total salary, loan overload, the yearly social care allowance and the refusal
 * of zero amounts. The RequestSteps extension methods File and Approve on WorkflowHost hold the
 * filing and two-signer approval that the tests share.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Loans, bonuses and social care of Ahmed (1001, salary 5000 + 2000 allowances): track 1002, then 1003 (and 1004 for a loan past its type).</summary>
    [Collection(nameof(WorkflowCollection))]
    public class FinancialRequestTests
    {
        private readonly WorkflowHost _host;

        public FinancialRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Loan of type 1 with employee 2 as guarantor and six installments unless given.
        /// </summary>
        private static object Loan(decimal amount, int installments = 6)
            => new { employeeCode = 1, requestDate = "2034-03-01", loanTypeCode = 1, amount, installmentsCount = installments, guarantorEmployeeCode = 2 };

        private static object Bonuses(params object[] lines) => new { employeeCode = 1, requestDate = "2034-04-01", bonusesRequestNavigations = lines };

        private static object Bonus(int employee, decimal amount) => new { employeeCode = employee, bonusTypeCode = 1, amount };

        private static object SocialCare(int type, decimal amount)
            => new { employeeCode = 1, requestDate = "2034-05-01", socialCareRequestNavigations = new { socialCareTypeCode = type, amount } };

        private async Task<int[]> Signers(int id)
            => (await _host.Send(1001, HttpMethod.Get, "LoanRequestSignature/GetLoanRequestsSignatures/" + id)).Body.Select(p => (int)p["userCode"]).ToArray();

        [Fact]
        public async Task LoanIsApprovedThroughTheLoanSignatureEndpoints()
        {
            var id = await _host.File("LoanRequest", Loan(10000));
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "LoanRequest/GetDetails/" + id)).Body["guarantorEmployeeCode"]);
            Assert.Equal(new[] { 1002, 1003 }, await Signers(id));
            await _host.Approve("LoanRequestSignature", id);
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "LoanRequest/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, "LoanRequestSignature/GetRequestHistory", id));
        }

        [Fact]
        public async Task TotalSalaryCountsAllowancesOnlyUnderALoanTypeThatDoesAndDefaultsToTheCallersEmployee()
        {
            // Loan type 1 counts allowances, so employee 1's total is 5000 plus 2000, 7000, even
            // when 1002 asks. Type 2 gives the bare 5000. employeeId 0 falls back to the caller's
            // employee.
            Assert.Equal(7000m, (decimal)(await _host.Send(1002, HttpMethod.Get, "LoanRequest/GetTotalSalaryForEmployee?loanTypeCode=1&employeeId=1")).Body);
            Assert.Equal(5000m, (decimal)(await _host.Send(1001, HttpMethod.Get, "LoanRequest/GetTotalSalaryForEmployee?loanTypeCode=2&employeeId=0")).Body);
        }

        [Fact]
        public async Task OverloadCheckComparesWithTheTypesSalaryMultipleAndInstallmentsAndAddsTheOverBudgetStep()
        {
            async Task<bool> Overload(object loan) => (bool)(await _host.Send(1001, HttpMethod.Post, "LoanRequest/LoanRequestIsOverloadBudget", loan)).Body;
            // Type 1 allows twice the 7000 total over at most 12 installments. 14000 in 12
            // installments is not over budget, 14001 is, and 1000 spread over 13 installments is
            // over as well.
            Assert.False(await Overload(Loan(14000, 12)));
            Assert.True(await Overload(Loan(14001)));
            Assert.True(await Overload(Loan(1000, 13)));
            // A 20000 loan is over budget, so its track gains 1004 after 1002 and 1003.
            Assert.Equal(new[] { 1002, 1003, 1004 }, await Signers(await _host.File("LoanRequest", Loan(20000))));
        }

        [Fact]
        public async Task BonusesForSeveralEmployeesAreEditedAndApprovedThroughMasterRequestsSignatures()
        {
            var id = await _host.File("BonusesRequest", Bonuses(Bonus(1, 500), Bonus(2, 700)));
            Assert.Equal(2, (await _host.Send(1001, HttpMethod.Get, "BonusesRequest/GetDetails/" + id)).Body["bonusesRequestNavigations"].Count());
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "BonusesRequest/" + id, Bonuses(Bonus(4, 900)))).Status);
            var lines = (await _host.Send(1001, HttpMethod.Get, "BonusesRequest/" + id)).Body["bonusesRequestNavigations"];
            // The edit replaces both bonus lines with a single line for employee 4.
            Assert.Equal(new[] { 4 }, lines.Select(p => (int)p["employeeCode"]));
            await _host.Approve("MasterRequestsSignatures", id);
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "BonusesRequest/" + id)).Body["requestStatus"]);
        }

        [Fact]
        public async Task SocialCareIsApprovedThroughMasterRequestsSignaturesAndCountsAgainstTheYearsAllowance()
        {
            var id = await _host.File("SocialCareRequest", SocialCare(1, 4000));
            await _host.Approve("MasterRequestsSignatures", id);
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, "SocialCareRequest/GetWithOutSigById/" + id)).Body["requestStatus"]);
            var data = (await _host.Send(1001, HttpMethod.Get, "SocialCareRequest/GetEmpDataBySocialCareTypeCode?employeeCode=1&socialCareTypeCode=1&year=2034")).Body;
            // Social care type 1 allows 10000 a year, and the approved 4000 counts as taken in
            // 2034. Passing this request's own masterRequestCode leaves it out, giving 0.
            Assert.Equal(10000m, (decimal)data["yearlyAllowedAmount"]);
            Assert.Equal(4000m, (decimal)data["takenAmount"]);
            data = (await _host.Send(1001, HttpMethod.Get, $"SocialCareRequest/GetEmpDataBySocialCareTypeCode?employeeCode=1&socialCareTypeCode=1&masterRequestCode={id}&year=2034")).Body;
            Assert.Equal(0m, (decimal)data["takenAmount"]);
        }

        [Fact]
        public async Task RequestsWithoutTheirAmountAreRefused()
        {
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "LoanRequest", Loan(0))).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "BonusesRequest", Bonuses(Bonus(1, 0)))).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, "SocialCareRequest", SocialCare(2, 0))).Status);
        }

        [Fact]
        public void FinancialFormsOfferTheCallersEmployeeTheLookupsAndTheGuarantors()
        {
            var common = _host.Service<IWfCommonAppService>();
            var loan = common.GetAllCommonLoanRequest(1001);
            Assert.Equal((1, 2), (loan.EmployeeCode, loan.LoanTypes.Count));
            // Type 1 has salary multiple 2, at most 12 installments, and includes allowances: the
            // figures behind the overload and salary checks above.
            Assert.Equal((2m, 12, true), common.GetLoanTypeDetails(1) is var type ? (type.SalaryMultiple, type.MaxInstallments, type.IncludesAllowances) : default);
            var guarantors = common.GetEmployeesGuarantor(1, 1).Select(p => p.EmployeeCode).ToList();
            Assert.Contains(2, guarantors);
            // Employee 2 is offered as a guarantor for employee 1, but employee 1 is not offered
            // for himself.
            Assert.DoesNotContain(1, guarantors);
            Assert.Equal(2, common.GetAllCommonBonusesRequest(1001).BonusTypes.Count);
            Assert.Equal(3, common.GetAllCommonSocialCareRequest(1001).SocialCareTypes.Count);
            var bonusTypes = _host.Service<IBonusTypeAppService>();
            Assert.Equal(2, bonusTypes.GetBonusTypes().Count);
            Assert.Equal("Project completion", bonusTypes.GetBonusTypeByCode(2).Name);
        }
    }

    /// <summary>The steps the request tests of Ahmed (1001) share: filing and finding, and approval by his managers 1002 and 1003.</summary>
    internal static class RequestSteps
    {
        /// <summary>Files the request through the controller and returns its id, the newest of the controller's search.</summary>
        public static async Task<int> File(this WorkflowHost host, string controller, object request)
        {
            Assert.Equal(HttpStatusCode.OK, (await host.Send(1001, HttpMethod.Post, controller, request)).Status);
            // items[0] of the unfiltered search is taken as the newest request, so the id relies
            // on the search ordering.
            return (int)(await host.Send(1001, HttpMethod.Post, $"{controller}/Search{controller}", new { })).Body["items"][0]["masterRequestCode"];
        }

        /// <summary>Each signer finds the request waiting for him and approves it through the signature controller.</summary>
        public static async Task Approve(this WorkflowHost host, string signatureController, int id)
        {
            // The signers are fixed to 1002 then 1003, which fits only tracks of exactly these two
            // steps. Each must see the request in his list before signing it with status 2.
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await host.Lists(signer, signatureController + "/GetRequestSignaturesByUser", id));
                var sign = await host.Send(signer, HttpMethod.Post, signatureController + "/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 });
                Assert.Equal(HttpStatusCode.OK, sign.Status);
            }
        }
    }
}
