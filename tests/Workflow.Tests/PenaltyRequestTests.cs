/*
 * Lets Mona file penalties against employee 1 and checks that a penalty shows in the employee's
 * history for its period and year only after both signers approve it. A penalty that is still
 * waiting, or one filed for another period, gives an empty history. A request with period 0 is
 * refused, and the penalty form data is read for user 1002.
 */
using BLL.Workflow._IAppServices;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Penalties proposed by Mona (1002) for Ahmed (employee 1): track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class PenaltyRequestTests
    {
        private readonly WorkflowHost _host;

        public PenaltyRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Only the period and the penalty type change between tests; type 2 is the one the history
        /// reports as "One day deduction".
        /// </summary>
        private static object Penalty(int period, int typeId = 2)
            => new { employeeCode = 1, requestDate = "2030-05-02", penaltyTypeId = typeId, violationDate = "2030-05-01", period, year = 2030, reason = "Late three times" };

        [Fact]
        public async Task ApprovedPenaltyIsFoundInTheEmployeesHistoryOfItsPeriod()
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1002, HttpMethod.Post, "PenaltyRequest", Penalty(5))).Status);
            // The id comes from the first search item, so the penalty just filed must be listed
            // first.
            var id = (int)(await _host.Send(1002, HttpMethod.Post, "PenaltyRequest/SearchPenaltyRequest", new { })).Body["items"][0]["penaltyRequestCode"];
            foreach (var signer in new[] { 1002, 1003 })
            {
                Assert.True(await _host.Lists(signer, "PenaltyRequestSignature/GetRequestSignaturesByUser", id));
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, "PenaltyRequestSignature/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            }
            Assert.True(await _host.Lists(1003, "PenaltyRequestSignature/GetRequestHistory", id));

            // History is asked for by period and year. Period 5 holds the approved penalty, while
            // period 6, with nothing filed, comes back empty.
            var history = (await _host.Send(1001, HttpMethod.Get, "PenaltyRequest/GetEmployeePenaltyHistory?employeeCode=1&period=5&year=2030")).Body;
            Assert.Equal("One day deduction", (string)history.Single(p => (int)p["penaltyRequestCode"] == id)["penaltyTypeName"]);
            Assert.Empty((await _host.Send(1001, HttpMethod.Get, "PenaltyRequest/GetEmployeePenaltyHistory?employeeCode=1&period=6&year=2030")).Body);
        }

        [Fact]
        public async Task PenaltyStillWaitingIsNotInTheHistory()
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1002, HttpMethod.Post, "PenaltyRequest", Penalty(7))).Status);
            // Period 7 is used only here, so an empty result means the unsigned penalty was left
            // out and not that some other penalty matched.
            Assert.Empty((await _host.Send(1001, HttpMethod.Get, "PenaltyRequest/GetEmployeePenaltyHistory?employeeCode=1&period=7&year=2030")).Body);
        }

        [Fact]
        public async Task PenaltyWithoutAPeriodIsRefused()
        {
            // Period 0 is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1002, HttpMethod.Post, "PenaltyRequest", Penalty(0))).Status);
        }

        [Fact]
        public void PenaltyFormOffersThePenaltyTypes()
        {
            // Form data for user 1002 resolves to employee 2, the person who proposes the
            // penalties.
            var common = _host.Service<IWfCommonAppService>().GetAllCommonPenaltyRequest(1002);
            Assert.Equal(2, common.EmployeeCode);
            Assert.Equal(3, common.PenaltyTypes.Count);
        }
    }
}
