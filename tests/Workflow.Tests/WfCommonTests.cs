/*
 * Exercises the WfCommon lookups and form defaults against the sample data. Get sends as a given
 * user, 1001 unless stated, under "WfCommon/", and asserts 200 before returning the body. A second
 * test compares waiting-signature counts before and after a general request is saved and reads the
 * mail log it writes. The last test writes a file under AppConfiguration.ErpPhysicalPath, reads it
 * back as base64, and expects 400 for a missing file.
 */
using SharedKernel.Global;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>The lookups and form defaults of WfCommon. Payroll closed up to 2026/10 in the sample data.</summary>
    [Collection(nameof(WorkflowCollection))]
    public class WfCommonTests
    {
        private readonly WorkflowHost _host;

        public WfCommonTests(WorkflowHost host) => _host = host;

        private async Task<Newtonsoft.Json.Linq.JToken> Get(string url, int userCode = 1001)
        {
            var (status, body) = await _host.Send(userCode, HttpMethod.Get, "WfCommon/" + url);
            Assert.Equal(HttpStatusCode.OK, status);
            return body;
        }

        [Fact]
        public async Task CommonLookupsAnswerFromTheErpData()
        {
            Assert.Equal("Finance", (string)(await Get("GetEmployeeInfo?employeeCode=1"))["sectionName"]);
            Assert.Equal("Mona Fathy", (string)(await Get("GetAllCommonProfile", 1002))["employeeName"]);
            Assert.Equal(new[] { 2 }, (await Get("GetEmployees?employeeCode=2")).Select(p => (int)p["employeeCode"]));
            // Only the years that have seasons are listed.
            Assert.Equal(new[] { 2025, 2026 }, (await Get("GetYearsBySeason")).Select(p => (int)p["id"]));
            Assert.Equal(3, (await Get("GetYears")).Count());
            Assert.Equal(12, (await Get("GetMonths")).Count());
            // The closing month read below is 10, so only months 11 and 12 remain open in the
            // closing year.
            Assert.Equal(new[] { 11, 12 }, (await Get("GetMonthsAfterClosingMonth")).Select(p => (int)p["id"]));
            Assert.Equal((2026, 10), ((int)await Get("GetClosingYear"), (int)await Get("GetClosingMonth")));
            Assert.Equal("General Request", (string)(await Get("GetRequestTypes"))[0]["requestTypeNameEn"]);
            Assert.Equal(2, (await Get("GetLabelsName")).Count());
            Assert.Contains(1431, (await Get("GetWorkFlowPrivilage")).Select(p => (int)p));
            Assert.NotNull((await Get("GetAllCommonByRequestType?requestType=2"))["timePermissionsKinds"]);
            // For request type 39 the defaults carry the caller's own employee code, 1 for user
            // 1001.
            Assert.Equal(1, (int)(await Get("GetAllCommonByRequestType?requestType=39"))["employeeCode"]);
            var transfer = await Get("GetAllCommonByRequestType?requestType=24");
            Assert.Equal("Finance", (string)transfer["sectionName"]);
            // The transfer form lists location codes 1 and 17, in that order.
            Assert.Equal(new[] { 1, 17 }, transfer["locations"].Select(p => (int)p["locationCode"]));
            Assert.Contains(5, (await Get("GetEmployeesNotActive")).Select(p => (int)p["employeeCode"]));
            // The list contents depend on the caller's user code, so the same employee 3 is
            // checked for users 1001 and 1002.
            Assert.Contains(3, (await Get("GetListCommon", 1001))["employees"].Select(p => (int)p["employeeCode"]));
            Assert.Contains(3, (await Get("GetEmployeesByUserPrivilege", 1002)).Select(p => (int)p["employeeCode"]));
        }

        [Fact]
        public async Task NotificationsCountWhatWaitsForTheCallerAndMailIsLoggedOnSave()
        {
            // The count is taken first because the host is shared and earlier tests may already
            // have left signatures waiting for 1002.
            var before = (int)(await Get("GetWorkFlowNotifications", 1002))["waitingSignatures"];
            var request = new { employeeCode = 1, requestDate = "2038-01-04", generalsRequestNavigations = new { generalRequestTypeCode = 1, requestDetails = "Notified" } };
            Assert.Equal(HttpStatusCode.OK, (await _host.Send(1001, HttpMethod.Post, "GeneralRequest", request)).Status);
            // Saving one general request as 1001 adds exactly one signature waiting for 1002.
            Assert.Equal(before + 1, (int)(await Get("GetWorkFlowNotifications", 1002))["waitingSignatures"]);
            // The last log entry is taken as the mail from that save; it must carry 1002's user
            // code and address.
            var mail = (await Get("GetEmailNotificationLog")).Last();
            Assert.Equal((1002, "mona@example.com"), ((int)mail["userCode"], (string)mail["email"]));
        }

        [Fact]
        public async Task AttachedFilesAreReadUnderThePhysicalPathAndAMissingOneIsReported()
        {
            // The folder is built as ErpPhysicalPath/Attachments/197/5 to match the systemMenuCode
            // and fileCode in the query below.
            var folder = Path.Combine(AppConfiguration.ErpPhysicalPath, "Attachments", "197", "5");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "note.txt"), "hello");
            // GetStringAsync takes the raw text, which must be bare base64 without JSON quotes,
            // since Convert.FromBase64String would throw on quotes.
            var content = await _host.ClientFor(1001).GetStringAsync("workflow/WfCommon/GetAttachmentFile?fileCode=5&fileName=note.txt&systemMenuCode=197");
            Assert.Equal("hello", Encoding.UTF8.GetString(Convert.FromBase64String(content)));
            // A different route with a file name that does not exist answers 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _host.Send(1001, HttpMethod.Get, "WfCommon/GetRequstFile?requstCode=5&fileName=none.txt&requestTypeCode=1")).Status);
        }
    }
}
