/*
 * Files Omar's promotions and checks the signature track, including the step the client's branch
 * user 1699 signs through its own controller. It also checks the budget rule that adds 1004, and
 * the salary, condition and penalty data the common service gives for a promotion. File posts the
 * request and reads the id from the first search item of the filing user. Sign sends status 2 to
 * whichever signature endpoint it is given. Positions and salaries come from the summary above:
 * budget 25000 with 10000 used.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>
    /// Omar (1600, Technician at branch 1, salary 6000) promoted to Supervisor (1601: budget 25000, 10000 used):
    /// track 1002, the client's branch user 1699, 1003, and 1004 past the budget.
    /// </summary>
    [Collection(nameof(WorkflowCollection))]
    public class PromotionRequestTests
    {
        private readonly WorkflowHost _host;

        public PromotionRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// By default Omar files for himself. Passing employee 1 and user 1001 files for an
        /// employee with no branch.
        /// </summary>
        private async Task<int> File(double newSalary, int employeeCode = 1600, int userCode = 1600)
        {
            // Every promotion targets position 1601, and only the new salary changes between
            // tests.
            var promotion = new { employeeCode, requestDate = "2036-03-03", newPositionCode = 1601, newSalary, promotionReasonId = 1 };
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(userCode, HttpMethod.Post, "PromotionRequest", promotion)).Status);
            return (int)(await _host.Send(userCode, HttpMethod.Post, "PromotionRequest/SearchPromotionRequest", new { })).Body["items"][0]["promotionRequestCode"];
        }

        private Task<(HttpStatusCode Status, Newtonsoft.Json.Linq.JToken Body)> Sign(int signer, string url, int id)
            => _host.Send(signer, HttpMethod.Post, url, new { masterRequestCode = id, signatureStatus = 2 });

        [Fact]
        public async Task PromotionIsApprovedThroughItsSignatureEndpoints()
        {
            var id = await File(12000);
            Assert.Equal("Supervisor", (string)(await _host.Send(1600, HttpMethod.Get, "PromotionRequest/GetDetails/" + id)).Body["newPositionName"]);
            var signers = (await _host.Send(1600, HttpMethod.Get, "PromotionRequestSignature/GetPromotionRequestSignatures/" + id)).Body.Select(p => (int)p["userCode"]);
            // The branch user 1699 sits between 1002 and 1003, and the loop signs in this order.
            Assert.Equal(new[] { 1002, 1699, 1003 }, signers);
            foreach (var signer in signers)
            {
                Assert.True(await _host.Lists(signer, "PromotionRequestSignature/GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await Sign(signer, "PromotionRequestSignature/SaveSignature", id)).Status);
            }
            Assert.Equal(2, (int)(await _host.Send(1600, HttpMethod.Get, "PromotionRequest/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, "PromotionRequestSignature/GetRequestHistory", id));
        }

        [Fact]
        public async Task ClientBranchUserPreparesAndSavesTheSignatureOfItsBranch()
        {
            var id = await File(11000);
            var prepare = $"ClientPromotionsRequestSignature/PreparePromotionRequestSignature?requestId={id}&branchId=";
            // Before 1002 has signed, preparing the branch step is refused even for the right user
            // and branch.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1699, HttpMethod.Get, prepare + 1)).Status);
            await Sign(1002, "PromotionRequestSignature/SaveSignature", id);

            // After 1002 signs, 1003 is Forbidden here because it is not the branch user. Branch 2
            // is a bad request because the request's employee is at branch 1.
            Assert.Equal(HttpStatusCode.Forbidden, (await _host.Send(1003, HttpMethod.Get, prepare + 1)).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1699, HttpMethod.Get, prepare + 2)).Status);
            // Preparing returns the pending step with status 1. Its code is then used to read the
            // step by id.
            var prepared = (await _host.Send(1699, HttpMethod.Get, prepare + 1)).Body;
            Assert.Equal(1, (int)prepared["signatureStatus"]);
            var byId = $"ClientPromotionsRequestSignature/GetSignatureById?signatureId={prepared["signatureCode"]}&branchId=";
            // Reading that step with the wrong branch gives NoContent.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1699, HttpMethod.Get, byId + 2)).Status);
            Assert.True(await _host.Lists(1699, "ClientPromotionsRequestSignature/GetRequestSignatureByClientUser", id));
            // A request for employee 1, who has no branch, never reaches 1699's client queue, even
            // after 1002 signs.
            var atNoBranch = await File(11000, 1, 1001);
            await Sign(1002, "PromotionRequestSignature/SaveSignature", atNoBranch);
            Assert.False(await _host.Lists(1699, "ClientPromotionsRequestSignature/GetRequestSignatureByClientUser", atNoBranch));

            // Saving through the client controller turns the branch step to status 2. Both read
            // endpoints then report it.
            Assert.Equal(HttpStatusCode.OK, (await Sign(1699, "ClientPromotionsRequestSignature/SaveSignature", id)).Status);
            Assert.Equal(2, (int)(await _host.Send(1699, HttpMethod.Get, byId + 1)).Body["signatureStatus"]);
            Assert.Equal(2, (int)(await _host.Send(1699, HttpMethod.Get, $"ClientPromotionsRequestSignature/GetPromotionsRequestSignature?requestId={id}&branchId=1")).Body["signatureStatus"]);
            Assert.True(await _host.Lists(1699, "ClientPromotionsRequestSignature/GetRequestHistory", id));
        }

        [Fact]
        public async Task SalaryPastThePositionsRemainingBudgetIsOverloadAndAddsTheDirector()
        {
            var common = _host.Service<IWfCommonAppService>();
            // Remaining budget is 25000 minus the 10000 used, giving 15000.
            Assert.Equal(15000, common.GetPostionBudgetDetails("1601", "10").RemainingBudget);
            // The check is strict: a salary equal to the remaining 15000 is within budget, while
            // 15001 is over it.
            Assert.False(common.CheckPositionIsOverloadBudget("1601", 15000).IsOverloadBudget);
            Assert.True(common.CheckPositionIsOverloadBudget("1601", 15001).IsOverloadBudget);
            // A salary of 16000 is over budget, so 1004 is added after 1003.
            var id = await File(16000);
            var signers = (await _host.Send(1600, HttpMethod.Get, "PromotionRequestSignature/GetPromotionRequestSignatures/" + id)).Body.Select(p => (int)p["userCode"]);
            Assert.Equal(new[] { 1002, 1699, 1003, 1004 }, signers);
        }

        [Fact]
        public async Task FormDataSalaryDetailsAndConditionsFollowThePositionOfThePromotion()
        {
            var common = _host.Service<IWfCommonAppService>();
            // With no request id, the employee's current salary and band are returned.
            var now = common.GetPromotionEmpSalaryDetails(1600, null);
            Assert.Equal((6000.0, "Band A"), (now.TotalSalary, now.BandSalaryName));
            var id = await File(13000);
            // With a request id, the new position, the new salary and that position's minimum
            // salary are returned.
            var promoted = common.GetPromotionEmpSalaryDetails(1600, id);
            Assert.Equal((1601, 13000.0, 8000.0), (promoted.PositionCode.Value, promoted.NewSalary.Value, promoted.MinSalary.Value));
            Assert.Equal(new[] { 1601, 1601 }, common.GetPromotionPositionCondition("1601", null).Select(p => p.PositionCode));
            Assert.Equal("Technical diploma", common.GetPromotionPositionCondition("1600", id).Single().Name);
            // With a null position code the request's new position 1601 is used, giving the same
            // condition ids as asking for 1601 directly.
            Assert.Equal(common.GetPromotionPositionCondition("1601", null).Select(p => p.Id), common.GetPromotionPositionCondition(null, id).Select(p => p.Id));
            Assert.Equal("Technician", (string)(await _host.Send(1600, HttpMethod.Get, "PromotionRequest/GetPromotionRequestEmployeeData?employeeCode=1600")).Body["positionName"]);
            var form = common.GetAllPromotionRequestAllCommon(1600);
            Assert.Equal((1600, 2, 2), (form.EmployeeCode, form.PromotionReasons.Count, form.FactorTypeAndBandSalary.BandSalaries.Count));
        }

        [Fact]
        public async Task PromotionPenaltiesAreTheApprovedOnesOfTypesThatCount()
        {
            // Files and approves one penalty of type 1 and one of type 2 for employee 1600, in the
            // same period.
            foreach (var type in new[] { 1, 2 })
            {
                var penalty = new { employeeCode = 1600, requestDate = "2036-02-02", penaltyTypeId = type, violationDate = "2036-02-01", period = 2, year = 2036 };
                await _host.Send(1002, HttpMethod.Post, "PenaltyRequest", penalty);
                var id = (int)(await _host.Send(1002, HttpMethod.Post, "PenaltyRequest/SearchPenaltyRequest", new { })).Body["items"][0]["penaltyRequestCode"];
                foreach (var signer in new[] { 1002, 1003 })
                    await Sign(signer, "PenaltyRequestSignature/SaveSignature", id);
            }
            // Only the type 2 penalty, "One day deduction", is returned for the promotion.
            Assert.Equal("One day deduction", _host.Service<IWfCommonAppService>().GetPromotionPenalty(1600).Single().PenaltyTypeName);
        }

        [Fact]
        public async Task PromotionWithoutANewSalaryIsRefused()
        {
            // The same body as File but with no newSalary.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1600, HttpMethod.Post, "PromotionRequest", new { employeeCode = 1600, requestDate = "2036-03-04", newPositionCode = 1601, promotionReasonId = 1 })).Status);
        }
    }
}
