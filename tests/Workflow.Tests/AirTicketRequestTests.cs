/*
 * Drives the air ticket flow over HTTP as numbered users: filing a ticket, pricing it with offers,
 * recommending and selecting one, signing through two steps, then reading what the ticket
 * consumed. Tests share one WorkflowHost through the collection, so rows filed by one test stay
 * for the others, and each test files its own request to work on.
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
    /// <summary>Air tickets of Ahmed (1001), signed by 1002 then 1003, with the offers the signers price for them.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class AirTicketRequestTests
    {
        private readonly WorkflowHost _host;

        public AirTicketRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// employeeCode 1 is the employee record of user 1001; only destination and travel date
        /// vary between tickets.
        /// </summary>
        private static object Ticket(string to, string travel = "2033-04-10")
            => new { employeeCode = 1, requestDate = "2033-03-01", fromPlace = "Riyadh", toPlace = to, travelDate = travel, returnDate = "2033-04-20" };

        /// <summary>
        /// Prefixes the route with AirTicket, so "Request" reaches AirTicketRequest and
        /// "RequestSignature" reaches AirTicketRequestSignature.
        /// </summary>
        private Task<(HttpStatusCode Status, JToken Body)> Send(int user, HttpMethod method, string url, object body = null)
            => _host.Send(user, method, "AirTicket" + url, body);

        private async Task<int> File(object ticket)
        {
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Post, "Request", ticket)).Status);
            // Takes the code of the first item an unfiltered search returns as the ticket just
            // filed.
            return (int)(await Send(1001, HttpMethod.Post, "Request/SearchAirTicketRequest", new { })).Body["items"][0]["airTicketRequestCode"];
        }

        private async Task<int> Offer(int id, int airline, decimal price)
            => (int)(await Send(1002, HttpMethod.Post, "RequestSignature/SaveAirTicketOffer", new { airTicketRequestCode = id, airlineId = airline, flightDate = "2033-04-10", price })).Body["airTicketOfferCode"];

        /// <summary>
        /// Renders each offer as its price, with R when recommended and S when selected, joined by
        /// commas, e.g. 900S,750R.
        /// </summary>
        private async Task<string> Offers(int id)
            => string.Join(",", (await Send(1002, HttpMethod.Get, "RequestSignature/GetAllCommonAirTicketRequestSign?airTicketRequestCode=" + id)).Body["airTicketOffers"]
                .Select(p => $"{p["price"]}{((bool)p["isRecommended"] ? "R" : "")}{((bool)p["isSelected"] ? "S" : "")}"));

        /// <summary>
        /// Counts the consumed tickets the endpoint returns for employee 1 from the given date.
        /// </summary>
        private async Task<int> Consumed(string from) => (await Send(1001, HttpMethod.Get, $"Request/GetConsumedAirTicketRequest?employeeCode=1&ticketFromDate={from}")).Body.Count();

        [Fact]
        public async Task TicketIsPricedRecommendedSelectedApprovedAndThenConsumed()
        {
            var id = await File(Ticket("Cairo"));
            // A new offer form starts with the ticket's travel date as its flight date.
            Assert.Equal(new DateTime(2033, 4, 10), (DateTime)(await Send(1002, HttpMethod.Get, "RequestSignature/GetAllCommonAirTicketOffer?airTicketRequestCode=" + id)).Body["flightDate"]);
            var dear = await Offer(id, 1, 900);
            var cheap = await Offer(id, 2, 750);
            Assert.Equal(HttpStatusCode.OK, (await Send(1002, HttpMethod.Post, $"RequestSignature/AirTicketOfferRecommend?airTicketOfferCode={cheap}&isRecommended=true")).Status);
            await Send(1002, HttpMethod.Post, "RequestSignature/AirTicketOfferSelect?airTicketOfferCode=" + cheap);
            // Selecting the dear offer after the cheap one moves the selection, so only the 900
            // offer keeps S while 750 keeps R.
            await Send(1002, HttpMethod.Post, "RequestSignature/AirTicketOfferSelect?airTicketOfferCode=" + dear);
            Assert.Equal("900S,750R", await Offers(id));

            Assert.True(await _host.Lists(1002, "AirTicketRequestSignature/GetRequestSignaturesByUser", id));
            // Both signers must approve, 1002 first and 1003 second, before the request reaches
            // status 2.
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, (await Send(signer, HttpMethod.Post, "RequestSignature/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            Assert.Equal(2, (int)(await Send(1001, HttpMethod.Get, "Request/" + id)).Body["requestStatus"]);
            Assert.True(await _host.Lists(1003, "AirTicketRequestSignature/GetRequestHistory", id));
            var signatures = (await Send(1001, HttpMethod.Get, "RequestSignature/GetAirTicketRequestsSignatures/" + id)).Body;
            // The second signature step belongs to user 1003.
            Assert.Equal(1003, (int)(await Send(1001, HttpMethod.Get, "RequestSignature/GetSignatureById/" + signatures[1]["signatureCode"])).Body["userCode"]);

            // The approved ticket travelling on 2033-04-10 counts as consumed from 2033-04-01 but
            // not from 2033-04-11.
            Assert.Equal((1, 0), (await Consumed("2033-04-01"), await Consumed("2033-04-11")));
            // Once the request is approved, an offer can no longer be selected.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1002, HttpMethod.Post, "RequestSignature/AirTicketOfferSelect?airTicketOfferCode=" + cheap)).Status);
        }

        [Fact]
        public async Task OfferIsReadEditedAndDeleted()
        {
            var offer = await Offer(await File(Ticket("Dubai")), 3, 400);
            // The edit is read back with price 420, and the offer still shows the Dubai ticket it
            // was priced for.
            Assert.Equal(HttpStatusCode.OK, (await Send(1002, HttpMethod.Put, "RequestSignature/EditAirTicketOffer/" + offer, new { airTicketRequestCode = 1, airlineId = 1, flightDate = "2033-04-11", price = 420 })).Status);
            var details = (await Send(1002, HttpMethod.Get, "RequestSignature/AirTicketOfferGetDetails/" + offer)).Body;
            Assert.Equal(("National Air", 420m, "Dubai"), ((string)details["airlineName"], (decimal)details["price"], (string)details["airTicketRequest"]["toPlace"]));
            Assert.Contains((await Send(1002, HttpMethod.Get, "RequestSignature/GetAllAirTicketOffer")).Body, p => (int)p["airTicketOfferCode"] == offer);
            Assert.Equal(HttpStatusCode.OK, (await Send(1002, HttpMethod.Delete, "RequestSignature/DeleteAirTicketOffer/" + offer)).Status);
            // A deleted offer answers 204 No Content rather than 404.
            Assert.Equal(HttpStatusCode.NoContent, (await Send(1002, HttpMethod.Get, "RequestSignature/GetAirTicketOffer?id=" + offer)).Status);
        }

        [Fact]
        public async Task TicketIsEditedDeletedAndCancelledWhileUnsigned()
        {
            var id = await File(Ticket("Amman", "2033-04-15"));
            // An unsigned ticket can be edited and deleted; a second one, filed with the same
            // data, is cancelled and reads status 4.
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Put, "Request/" + id, Ticket("Beirut", "2033-04-15"))).Status);
            Assert.Equal("Beirut", (string)(await Send(1001, HttpMethod.Get, "Request/GetDetails/" + id)).Body["toPlace"]);
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Delete, "Request/" + id)).Status);
            var cancelled = await File(Ticket("Amman", "2033-04-15"));
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Post, "Request/CancelRequest?id=" + cancelled)).Status);
            Assert.Equal(4, (int)(await Send(1001, HttpMethod.Get, "Request/" + cancelled)).Body["requestStatus"]);
        }

        [Fact]
        public async Task TicketWithoutADestinationAndOfferWithoutAPriceAreRefused()
        {
            // Ticket(null) leaves toPlace null; the offer body simply omits price.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Post, "Request", Ticket(null))).Status);
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1002, HttpMethod.Post, "RequestSignature/SaveAirTicketOffer", new { airTicketRequestCode = 1, airlineId = 1, flightDate = "2033-04-10" })).Status);
        }

        [Fact]
        public void TicketFormIsDatedTheClientsTodayAndListsTheAirlines()
        {
            // Calls the service directly: user 1001 resolves to employee 1, the request date keeps
            // only the day of the 09:30 client time, and three airlines are listed.
            var common = _host.Service<IWfCommonAppService>().GetAllCommonAirTicketRequest(1001, new DateTime(2033, 3, 1, 9, 30, 0));
            Assert.Equal((1, new DateTime(2033, 3, 1), 3), (common.EmployeeCode, common.RequestDate, common.Airlines.Count));
        }
    }
}
