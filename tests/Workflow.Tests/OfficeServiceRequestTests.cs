/*
 * Runs five office-service request controllers through one table of per-controller data, which
 * holds the search action name, the navigation name, a detail, an edited detail and a detail the
 * validator refuses. The theories run once per table key and file, search, read, edit, delete and
 * approve each type. They then check that the type's validator refuses the incomplete detail.
 * Other tests check that the introduction letter's mail is logged only after approval, and check
 * the lookups these forms are given.
 */
using BLL.Workflow._IAppServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Introduction letters, business cards, maintenance, vehicles and task forces of Ahmed (1001): track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class OfficeServiceRequestTests
    {
        private readonly WorkflowHost _host;

        public OfficeServiceRequestTests(WorkflowHost host) => _host = host;

        /// <summary>Per controller: its search action, the detail's navigation, a detail, an edited one and one the validator refuses.</summary>
        private static readonly Dictionary<string, (string Search, string Nav, object Detail, object Edited, object Refused)> Types = new()
        {
            ["IntroductionLetterRequest"] = ("SearchIntroductionletterRequest", "introductionletterRequestNavigations",
                new { directedTo = "The embassy", purpose = "Visa" }, new { directedTo = "The bank", purpose = "Account" }, new { directedTo = "", purpose = "Visa" }),
            ["PrintBusinessCardRequest"] = ("SearchPrintBusinessCardRequest", "printBusinessCardRequestNavigations",
                new { nameOnCard = "Ahmed Salem", cardNoId = 1 }, new { nameOnCard = "A. Salem", cardNoId = 3 }, new { nameOnCard = "Ahmed Salem", cardNoId = 0 }),
            ["MaintenanceRequest"] = ("SearchMaintenanceRequest", "maintenancesRequestNavigations",
                new { maintenanceTypeId = 1, description = "Lamp" }, new { maintenanceTypeId = 2, description = "Tap" }, new { maintenanceTypeId = 1, description = "" }),
            ["VehicleRequest"] = ("SearchVehicleRequest", "vehiclesRequestNavigations",
                new { tripDate = "2032-03-01T00:00:00", fromPlace = "Office", toPlace = "Airport", purpose = "Guest" },
                new { tripDate = "2032-03-02T00:00:00", fromPlace = "Office", toPlace = "Port", purpose = "Goods" }, new { tripDate = "2032-03-01", fromPlace = "Office" }),
            ["TaskForceRequest"] = ("SearchTaskForceRequest", "taskForceRequestNavigations",
                new { taskDescription = "Stock count", fromDate = "2032-04-01T00:00:00", toDate = "2032-04-03T00:00:00", employeeCodes = new[] { 1, 2 } },
                new { taskDescription = "Audit", fromDate = "2032-04-05T00:00:00", toDate = "2032-04-05T00:00:00", employeeCodes = new[] { 2, 4 } },
                new { taskDescription = "Audit", fromDate = "2032-04-05", toDate = "2032-04-04", employeeCodes = new[] { 2 } }),
        };

        /// <summary>
        /// Supplies each key of Types to the theories, so every theory runs once per controller.
        /// </summary>
        public static TheoryData<string> TypeNames => new(Types.Keys);

        /// <summary>
        /// A dictionary is used so that the navigation name, which differs per controller, can be a
        /// property key.
        /// </summary>
        private static Dictionary<string, object> Request(string type, object detail)
            => new() { ["employeeCode"] = 1, ["requestDate"] = "2032-01-10", [Types[type].Nav] = detail };

        private Task<(HttpStatusCode Status, JToken Body)> Send(int userCode, HttpMethod method, string url, object body = null)
            => _host.Send(userCode, method, url, body);

        /// <summary>
        /// Files the type's detail as 1001 and returns the first item found by that type's search
        /// action.
        /// </summary>
        private async Task<int> File(string type)
        {
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Post, type, Request(type, Types[type].Detail))).Status);
            return (int)(await Send(1001, HttpMethod.Post, $"{type}/{Types[type].Search}", new { })).Body["items"][0]["masterRequestCode"];
        }

        /// <summary>
        /// Compares only the fields present in the expected detail, each serialized as JSON text,
        /// so extra stored fields are ignored. Dates must be written with their time part and
        /// arrays in stored order for the text to match.
        /// </summary>
        private static void AssertDetail(object expected, JToken stored)
        {
            foreach (var field in JObject.FromObject(expected).Properties())
                Assert.Equal(JsonConvert.SerializeObject(field.Value), JsonConvert.SerializeObject(stored[field.Name]));
        }

        private async Task<int> Status(string type, int id) => (int)(await Send(1001, HttpMethod.Get, $"{type}/{id}")).Body["requestStatus"];

        [Theory]
        [MemberData(nameof(TypeNames))]
        public async Task RequestIsFiledFoundReadEditedAndDeleted(string type)
        {
            var (search, nav, detail, edited, _) = Types[type];
            // Before filing, a GET on the controller root answers 1 for user 1001.
            Assert.Equal(1, (int)(await Send(1001, HttpMethod.Get, type)).Body);
            var id = await File(type);
            Assert.True(await _host.Lists(1001, $"{type}/{search}", id));
            var details = (await Send(1001, HttpMethod.Get, $"{type}/GetDetails/{id}")).Body;
            AssertDetail(detail, details[nav]);
            Assert.Equal("Finance", (string)details["sectionName"]);
            // The read without signatures returns an empty signature list.
            Assert.Empty((await Send(1001, HttpMethod.Get, $"{type}/GetWithOutSigById/{id}")).Body["wfMasterRequestsSignatures"]);
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Put, $"{type}/{id}", Request(type, edited))).Status);
            AssertDetail(edited, (await Send(1001, HttpMethod.Get, $"{type}/{id}")).Body[nav]);
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Delete, $"{type}/{id}")).Status);
            Assert.False(await _host.Lists(1001, $"{type}/{search}", id));
        }

        [Theory]
        [MemberData(nameof(TypeNames))]
        public async Task RequestIsApprovedThroughMasterRequestsSignaturesAndItsValidatorRefusesAnIncompleteDetail(string type)
        {
            var id = await File(type);
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, (await Send(signer, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            Assert.Equal(2, await Status(type, id));
            // Depending on the type, the refused detail has empty text, card id 0, missing fields,
            // or a to-date before its from-date.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Post, type, Request(type, Types[type].Refused))).Status);
        }

        [Fact]
        public async Task LetterMailIsRecordedForTheRequesterOnlyOnceApproved()
        {
            const string type = "IntroductionLetterRequest";
            var id = await File(type);
            var send = $"{type}/SendEmailAfterApprovingRequest?id={id}";
            // Sending the mail before approval is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(1001, HttpMethod.Get, send)).Status);
            foreach (var signer in new[] { 1002, 1003 })
                await Send(signer, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 });
            // After both approvals, the same call succeeds.
            Assert.Equal(HttpStatusCode.OK, (await Send(1001, HttpMethod.Get, send)).Status);
            // The latest log entry for the request is addressed to the requester, and its subject
            // names the letter's directedTo value.
            var mail = _host.Service<IWfCommonAppService>().GetEmailNotificationLog().Last(p => p.MasterRequestCode == id);
            Assert.Equal((1001, "ahmed@example.com", "Your introduction letter to The embassy is ready"), (mail.UserCode, mail.Email, mail.Subject));
        }

        [Fact]
        public async Task FormsOfferTheCallersEmployeeAndTheirLookups()
        {
            // The card sizes from the HTTP lookup must match those in the common service's card
            // form.
            var cardNos = (await Send(1001, HttpMethod.Get, "PrintBusinessCardRequest/GetAllCardNo")).Body.Select(p => (string)p["name"]);
            Assert.Equal(new[] { "100 cards", "200 cards", "500 cards" }, cardNos);
            var common = _host.Service<IWfCommonAppService>();
            Assert.Equal(cardNos, common.GetAllCardRequestAllCommon(1001).CardNos.Select(p => p.Name));
            Assert.Equal(new[] { "Electrical", "Plumbing", "Air conditioning" }, common.GetMaintenanceType().Select(p => p.Name));
            Assert.Equal(new[] { "Salary certificate", "Other" }, common.GetGeneralType().Select(p => p.Name));
            // The general form for user 1002 resolves to employee 2 and carries both general
            // types.
            var general = common.GetAllCommonGeneralRequest(1002);
            Assert.Equal((2, "Mona Fathy", 2), (general.EmployeeCode, general.EmployeeName, general.GeneralTypes.Count));
            Assert.Equal(1, common.GetAllIntroductionLetterRequestAllCommon(1001).EmployeeCode);
            Assert.Equal("Ahmed Salem", common.GetAllVehicleRequestAllCommon(1001).EmployeeName);
        }
    }
}
