/*
 * Checks the circulars and decisions endpoints as different users through the shared WorkflowHost.
 * User 1004 sees both published items as unread until one is marked read. Only a user holding the
 * circulars menu is served the search.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Circulars of the sample data: 1 (a circular) and 2 (a decision), both published; menu 1431 held by 1001 and 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class CircularsDecisionTests
    {
        private readonly WorkflowHost _host;

        public CircularsDecisionTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Returns the circularsDecisionCode of each unread notification in the order the endpoint
        /// lists it, so the assertions compare sequences, not sets.
        /// </summary>
        private async Task<int[]> Unread(int userCode)
            => (await _host.Send(userCode, HttpMethod.Get, "CircularsDecision/GetCircularsDecisionNotifications")).Body.Select(p => (int)p["circularsDecisionCode"]).ToArray();

        [Fact]
        public async Task PublishedCircularIsUnreadUntilMarkedRead()
        {
            Assert.Equal(new[] { 2, 1 }, await Unread(1004));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1004, HttpMethod.Get, "CircularsDecision/MarkIsRead?circularsDecisionCode=2")).Status);
            // After code 2 is marked read, only code 1 remains unread, and the decision list of
            // type 2 reports it as read.
            Assert.Equal(new[] { 1 }, await Unread(1004));
            var decisions = (await _host.Send(1004, HttpMethod.Get, "CircularsDecision/GetCircularsDecision?circularsDecisionTypeCode=2")).Body;
            Assert.True((bool)decisions.Single()["isRead"]);
            Assert.Equal(2, (await _host.Send(1004, HttpMethod.Post, "CircularsDecision/GetCircularsDecisionTypes")).Body.Count());
        }

        [Fact]
        public async Task SearchNeedsTheCircularsMenu()
        {
            var found = await _host.Send(1001, HttpMethod.Post, "CircularsDecision/GetCircularsDecisionSearch", new { searchText = "bonus" });
            Assert.Equal("Annual bonus", (string)found.Body["items"].Single()["title"]);
            // User 1002 does not hold menu 1431, so the same search answers 403.
            Assert.Equal(HttpStatusCode.Forbidden, (await _host.Send(1002, HttpMethod.Post, "CircularsDecision/GetCircularsDecisionSearch", new { searchText = "bonus" })).Status);
        }
    }
}
