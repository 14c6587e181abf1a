/*
 * Files the four recruitment request kinds as 1001 and approves each through the 1002 then 1003
 * track. New-employee requests have their own signature controller, while new-job, renewal and
 * transfer requests share MasterRequestsSignatures. Tests also cover editing, documenting an
 * approved renewal, position conditions, refused input, and the sections and defaults the common
 * service offers. Filing and approving go through the host's File and Approve helpers, which take
 * the controller name and return or use the request id.
 */
using BLL.Workflow._IAppServices;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Recruitment requests of Ahmed (1001, Finance): track 1002, then 1003.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class RecruitRequestTests
    {
        private readonly WorkflowHost _host;

        public RecruitRequestTests(WorkflowHost host) => _host = host;

        private static object NewEmployees(int count)
            => new { employeeCode = 1, requestDate = "2037-02-01", sectionCode = 10, positionCode = 1, numberOfEmployees = count };

        /// <summary>
        /// The job details travel in a nested newJobRequestNavigations object; the renewal and
        /// transfer bodies below do the same with their own nested objects.
        /// </summary>
        private static object NewJob(string name)
            => new { employeeCode = 1, requestDate = "2037-03-01", newJobRequestNavigations = new { sectionCode = 10, positionName = name } };

        /// <summary>
        /// The contract starts on 2037-06-01, so only the end date varies.
        /// </summary>
        private static object Renewal(string end)
            => new { employeeCode = 1, requestDate = "2037-04-01", renewContractRequestNavigations = new { contractStartDate = "2037-06-01", contractEndDate = end, recommendationTypeCode = 1 } };

        /// <summary>
        /// The transfer is always from section 10, and toPositionCode 1700 is fixed.
        /// </summary>
        private static object Transfer(int toSection)
            => new { employeeCode = 1, requestDate = "2037-05-01", transferRequestNavigations = new { fromSectionCode = 10, toSectionCode = toSection, toPositionCode = 1700 } };

        /// <summary>
        /// Attribute arguments must be constants, so the theory's InlineData passes only the
        /// controller name and reads the body from this map.
        /// </summary>
        private static readonly Dictionary<string, object> Filed = new()
        {
            ["NewJobRequest"] = NewJob("Auditor"),
            ["RenewContractRequest"] = Renewal("2039-05-31"),
            ["TransferRequestFromDepartment"] = Transfer(1700)
        };

        private async Task<JToken> Get(string url) => (await _host.Send(1001, HttpMethod.Get, url)).Body;

        [Fact]
        public async Task NewEmployeesAreApprovedThroughTheirOwnSignatureEndpoints()
        {
            var id = await _host.File("NewEmployeesRequest", NewEmployees(3));
            Assert.Equal(3, (int)(await Get("NewEmployeesRequest/GetDetails/" + id))["numberOfEmployees"]);
            var steps = await Get("NewEmployeesRequestSignature/GetNewEmployeesRequestSignatures/" + id);
            Assert.Equal(new[] { 1002, 1003 }, steps.Select(p => (int)p["userCode"]));
            // Approval uses the new-employees signature controller, not MasterRequestsSignatures.
            await _host.Approve("NewEmployeesRequestSignature", id);
            // Reading the first step by its code shows signature status 2 after approval.
            Assert.Equal(2, (int)(await Get("NewEmployeesRequestSignature/GetSignatureById/" + steps[0]["signatureCode"]))["signatureStatus"]);
            Assert.Equal(2, (int)(await Get("NewEmployeesRequest/" + id))["requestStatus"]);
        }

        [Theory]
        [InlineData("NewJobRequest")]
        [InlineData("RenewContractRequest")]
        [InlineData("TransferRequestFromDepartment")]
        public async Task RequestIsFiledFoundAndApprovedThroughMasterRequestsSignatures(string controller)
        {
            var id = await _host.File(controller, Filed[controller]);
            await _host.Approve("MasterRequestsSignatures", id);
            // The request is read through GetWithOutSigById, which the test reads for its
            // requestStatus.
            Assert.Equal(2, (int)(await Get($"{controller}/GetWithOutSigById/{id}"))["requestStatus"]);
        }

        [Fact]
        public async Task NewJobIsEditedWhileWaiting()
        {
            var id = await _host.File("NewJobRequest", NewJob("Auditor"));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "NewJobRequest/" + id, NewJob("Treasurer"))).Status);
            // The edited position name is read back from the nested object.
            Assert.Equal("Treasurer", (string)(await Get("NewJobRequest/" + id))["newJobRequestNavigations"]["positionName"]);
        }

        [Fact]
        public async Task RenewalIsDocumentedOnceAfterItsApproval()
        {
            var id = await _host.File("RenewContractRequest", Renewal("2038-05-31"));
            var document = "RenewContractRequest/DocumentContract?id=" + id;
            // Documenting before approval is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1003, HttpMethod.Get, document)).Status);
            await _host.Approve("MasterRequestsSignatures", id);
            var documented = await _host.Send(1003, HttpMethod.Get, document);
            Assert.Equal(1003, (int)documented.Body["renewContractRequestNavigations"]["documentedBy"]);
            // A second attempt is refused too, so a renewal is documented only once.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1003, HttpMethod.Get, document)).Status);
        }

        [Fact]
        public async Task PositionConditionsAreReadForThePositionOrTheTransfersPosition()
        {
            // Asked by position code, position 2 has two conditions.
            Assert.Equal(2, (await Get("TransferRequestFromDepartment/GetPositionConditionRead?positionCode=2")).Count());
            var id = await _host.File("TransferRequestFromDepartment", Transfer(1700));
            // Asked by request, the conditions of the transfer's target position 1700 are
            // returned.
            var conditions = await Get("TransferRequestFromDepartment/GetPositionConditionRead?masterRequestCode=" + id);
            Assert.Equal(new[] { "Driving licence" }, conditions.Select(p => (string)p["name"]));
        }

        [Fact]
        public async Task RequestsWithoutWhatTheyCannotDoWithoutAreRefused()
        {
            // Each body breaks one rule: zero employees, an empty position name, an end date
            // before the 2037-06-01 start, and a transfer to the same section 10 it comes from.
            foreach (var (controller, request) in new[] { ("NewEmployeesRequest", NewEmployees(0)), ("NewJobRequest", NewJob("")),
                ("RenewContractRequest", Renewal("2037-05-31")), ("TransferRequestFromDepartment", Transfer(10)) })
                Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, controller, request)).Status);
        }

        [Fact]
        public void SectionsByLocationAreThoseTheUsersPrivilegesCover()
        {
            var common = _host.Service<IWfCommonAppService>();
            // Local helper that reads only the section codes for a user and location.
            int[] Sections(int user, byte location) => common.GetUserSectionsByLocation(user, location).Select(p => p.SectionCode).ToArray();
            // 1001 covers sections 10 and 20 at location 1 but none at location 17. 1003 covers
            // 1700 at 17, and 1002 covers nothing at location 1.
            Assert.Equal(new[] { 10, 20 }, Sections(1001, 1));
            Assert.Empty(Sections(1001, 17));
            Assert.Equal(new[] { 1700 }, Sections(1003, 17));
            Assert.Empty(Sections(1002, 1));
            Assert.Equal(new[] { 1, 2 }, common.GetPositionsBySection("10").Select(p => p.PositionCode));
        }

        [Fact]
        public void RecruitmentFormsOfferTheirDefaults()
        {
            var common = _host.Service<IWfCommonAppService>();
            Assert.Contains(common.GetAllNewEmployeesRequest(1001).Locations, p => p.LocationName == "North Branch");
            Assert.Equal(1, common.GetAllCommonNewJobRequest(1001).EmployeeCode);
            Assert.Equal(3, common.GetAllCommonRenewContractRequest(1001).RecommendationTypes.Count);
            // `is var` always matches, so it only binds the result so that two of its fields can
            // be compared as a tuple.
            Assert.Equal((3, "Human Resources"), common.GetAllTransferRequestAllCommon(3, 1001) is var other ? (other.EmployeeCode, other.SectionName) : default);
            // Passing employee 0 still gives section 10 for user 1001.
            Assert.Equal(10, common.GetAllTransferRequestAllCommon(0, 1001).SectionCode);
        }
    }
}
