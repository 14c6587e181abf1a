/*
 * Runs the medical inquiry, medical insurance and residence request controllers through filing,
 * reading, editing, deleting and two-step approval, using theories that share one body builder. It
 * also checks the residence track, which has an extra step when a permit is issued, and the
 * employee search by residence type. The lookup data these forms are given comes from
 * IWfCommonAppService, called directly through the host. Request ids are taken from the first item
 * of each controller's Search action.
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
    /// <summary>Medical inquiry, medical insurance and residence requests of Ahmed (1001): 1002, then 1003 sign; issuing a permit adds 1004.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class MedicalAndResidenceRequestTests
    {
        private readonly WorkflowHost _host;

        public MedicalAndResidenceRequestTests(WorkflowHost host) => _host = host;

        /// <summary>
        /// Builds the body with the detail parsed from a relaxed JSON string. JObject.Parse accepts
        /// the unquoted names and single-quoted values used in the inline data.
        /// </summary>
        private static JObject Request(string navigation, string detail)
            => new JObject { ["employeeCode"] = 1, ["requestDate"] = "2033-02-01", [navigation] = JObject.Parse(detail) };

        /// <summary>
        /// Files the request, then searches through the controller's own Search action, for example
        /// ResidenceRequest/SearchResidenceRequest, and returns the first item's code.
        /// </summary>
        private async Task<int> File(string type, JObject request)
        {
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, type, request)).Status);
            return (int)(await _host.Send(1001, HttpMethod.Post, $"{type}/Search{type}", new { })).Body["items"][0]["masterRequestCode"];
        }

        /// <summary>
        /// Each row gives the controller, the navigation name, the detail, a field to read back and
        /// its expected value. Lookup names come from the id sent: relation 2 reads back as Spouse
        /// and residence type 2 as Renew.
        /// </summary>
        [Theory]
        [InlineData("MedicalInquiryRequest", "medicalInquiryRequestNavigations", "{hospitalName:'City Hospital',inquiryDetails:'Orthopaedic referral'}", "hospitalName", "City Hospital")]
        [InlineData("MedicalInsuranceRequest", "medicalInsuranceRequestNavigations", "{insuredName:'Laila Ahmed',medicalInsuranceRelationId:2}", "medicalInsuranceRelationName", "Spouse")]
        [InlineData("ResidenceRequest", "residenceRequestNavigations", "{residenceTypeId:2,typeResidencyFeeId:1,residenceNumber:'R-1001'}", "residenceTypeName", "Renew")]
        public async Task RequestIsFiledReadAndApprovedAlongItsTrack(string type, string navigation, string detail, string field, string expected)
        {
            var id = await File(type, Request(navigation, detail));
            Assert.Equal(expected, (string)(await _host.Send(1001, HttpMethod.Get, $"{type}/GetDetails/{id}")).Body[navigation][field]);
            // The read without signatures returns an empty signature list, while GetDetails
            // carries the whole request.
            Assert.Empty((await _host.Send(1001, HttpMethod.Get, $"{type}/GetWithOutSigById/{id}")).Body["wfMasterRequestsSignatures"]);
            foreach (var signer in new[] { 1002, 1003 })
                Assert.Equal(HttpStatusCode.OK, (await _host.Send(signer, HttpMethod.Post, "MasterRequestsSignatures/SaveSignature", new { masterRequestCode = id, signatureStatus = 2 })).Status);
            // After 1002 and 1003 approve, the request's status is 2.
            Assert.Equal(2, (int)(await _host.Send(1001, HttpMethod.Get, $"{type}/{id}")).Body["requestStatus"]);
        }

        /// <summary>
        /// Each row leaves out one required field: the hospital name, the insurance relation, or
        /// the residence type.
        /// </summary>
        [Theory]
        [InlineData("MedicalInquiryRequest", "medicalInquiryRequestNavigations", "{inquiryDetails:'No hospital named'}")]
        [InlineData("MedicalInsuranceRequest", "medicalInsuranceRequestNavigations", "{insuredName:'Laila Ahmed'}")]
        [InlineData("ResidenceRequest", "residenceRequestNavigations", "{typeResidencyFeeId:1}")]
        public async Task RequestWithoutItsRequiredDetailIsRefused(string type, string navigation, string detail)
            => Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Post, type, Request(navigation, detail))).Status);

        [Fact]
        public async Task UnsignedDetailIsEditedThenDeleted()
        {
            const string navigation = "medicalInsuranceRequestNavigations";
            var id = await File("MedicalInsuranceRequest", Request(navigation, "{insuredName:'Omar Ahmed',medicalInsuranceRelationId:3}"));
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Put, "MedicalInsuranceRequest/" + id, Request(navigation, "{insuredName:'Omar A. Salem',medicalInsuranceRelationId:3}"))).Status);
            Assert.Equal("Omar A. Salem", (string)(await _host.Send(1001, HttpMethod.Get, "MedicalInsuranceRequest/" + id)).Body[navigation]["insuredName"]);
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Delete, "MedicalInsuranceRequest/" + id)).Status);
            // Once deleted, the request reads as 204 No Content.
            Assert.Equal(HttpStatusCode.NoContent, (await _host.Send(1001, HttpMethod.Get, "MedicalInsuranceRequest/" + id)).Status);
        }

        [Fact]
        public async Task IssuingAPermitAddsTheOverBudgetStepThatARenewalSkips()
        {
            // Counts the track steps for employee 1 for a given residence type.
            async Task<int> Steps(int type) => (await _host.Send(1001, HttpMethod.Get, $"ResidenceRequest/GetTrackResidenceType?employeeCode=1&residenceTypeCode={type}")).Body["steps"].Count();
            // Residence type 1 has three steps and type 2, Renew, has two.
            Assert.Equal((3, 2), (await Steps(1), await Steps(2)));
            var id = await File("ResidenceRequest", Request("residenceRequestNavigations", "{residenceTypeId:1,typeResidencyFeeId:2}"));
            // Filing with type 1 copies the three-step track, so 1004 signs after 1003.
            Assert.Equal(new[] { 1002, 1003, 1004 }, (await _host.Send(1001, HttpMethod.Get, "ResidenceRequest/GetDetails/" + id)).Body["wfMasterRequestsSignatures"].Select(p => (int)p["userCode"]));
        }

        [Fact]
        public async Task ResidenceSearchFindsPermitHoldersForARenewalAndTheOthersForAnIssue()
        {
            // Joins the employee code and residence number of each hit, giving for example
            // "1:R-1001", so one string comparison checks the whole result.
            async Task<string> Found(int user, object search)
                => string.Join(",", (await _host.Send(user, HttpMethod.Post, "ResidenceRequest/GetEmployeeByDivisionAndResidenceType", search)).Body.Select(p => $"{p["employeeCode"]}:{p["residenceNumber"]}"));
            Assert.Equal("1:R-1001", await Found(1001, new { residenceTypeId = 2 }));
            // The search with type 1 lists employee 2 with an empty residence number and does not
            // list employee 1, who already holds a permit.
            var issue = (await Found(1001, new { residenceTypeId = 1 })).Split(',');
            Assert.Contains("2:", issue);
            Assert.DoesNotContain(issue, p => p.StartsWith("1:"));
            // Adding division 20 narrows the renewal search to employee 4.
            Assert.Equal("4:R-1004", await Found(1001, new { divisionCode = 20, residenceTypeId = 2 }));
            foreach (var lookup in new[] { "GetResidenceType", "GetTypeResidencyFees" })
                Assert.Equal(2, (await _host.Send(1001, HttpMethod.Get, "ResidenceRequest/" + lookup)).Body.Count());
        }

        [Fact]
        public void FormsOfferTheCallersEmployeeHisPermitAndTheLookups()
        {
            var common = _host.Service<IWfCommonAppService>();
            // The relation lookup lists its three names in this order.
            Assert.Equal(new[] { "Self", "Spouse", "Child" }, common.GetAllCommonMedicalInsuranceRequest(1001).MedicalInsuranceRelations.Select(p => p.Name));
            var residence = common.GetAllCommonResidenceRequest(1001);
            // User 1001 maps to employee 1, whose permit number, expiry and both lookups are
            // filled in.
            Assert.Equal((1, "R-1001", (DateTime?)new DateTime(2033, 6, 30), 2, 2), (residence.EmployeeCode, residence.ResidenceNumber, residence.ResidenceExpiryDate, residence.ResidenceTypes.Count, residence.TypeResidencyFees.Count));
            // User 1002 has no permit, so the residence number is null.
            Assert.Null(common.GetAllCommonResidenceRequest(1002).ResidenceNumber);
        }
    }
}
