/*
 * Files and edits a change of the recorded data of user 1001 over HTTP, and reads the old data and
 * form lists from the common service directly. The recorded data stays as it was while the request
 * is open, and a change of marital status needs the new status.
 */
using BLL.Workflow._IAppServices;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>Ahmed (1001) asks HR (1003) to change his recorded data (mobile 0501234567, married, one child).</summary>
    [Collection(nameof(WorkflowCollection))]
    public class ChangeEmployeeDataRequestTests
    {
        private readonly WorkflowHost _host;

        public ChangeEmployeeDataRequestTests(WorkflowHost host) => _host = host;

        private static object Change(object data) => new { employeeCode = 1, requestDate = "2031-11-01", changeEmployeeDataRequestNavigations = data };

        private Task<(HttpStatusCode Status, JToken Body)> Send(HttpMethod method, string url, object body = null) => _host.Send(1001, method, "ChangeEmployeeDataRequest" + url, body);

        [Fact]
        public async Task ChangeIsFiledBesideTheOldDataAndEdited()
        {
            // The bare GET as user 1001 answers 1.
            Assert.Equal(1, (int)(await Send(HttpMethod.Get, "")).Body);
            // Type 3 carries a new mobile number in newValue.
            Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Post, "", Change(new { employeeDataType = 3, newValue = "0509998887" }))).Status);
            var id = (int)(await Send(HttpMethod.Post, "/SearchChangeEmployeeDataRequest", new { })).Body["items"][0]["masterRequestCode"];
            Assert.Equal("0509998887", (string)(await Send(HttpMethod.Get, "/GetDetails/" + id)).Body["changeEmployeeDataRequestNavigations"]["newValue"]);
            // Filing leaves the recorded mobile unchanged; it still reads 0501234567.
            Assert.Equal("0501234567", _host.Service<IWfCommonAppService>().GetEmployeeOldData(1).MobileNumber);
            // The edit switches the same request to type 2 with HR status 3.
            Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Put, "/" + id, Change(new { employeeDataType = 2, hrStatusId = 3 }))).Status);
            Assert.Equal(3, (int)(await Send(HttpMethod.Get, "/" + id)).Body["changeEmployeeDataRequestNavigations"]["hrStatusId"]);
        }

        [Fact]
        public async Task StatusChangeWithoutTheNewStatusIsRefused()
            => Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, "", Change(new { employeeDataType = 2 }))).Status);

        [Fact]
        public void ChangeFormOffersTheCallersOldDataAndTheHRStatuses()
        {
            var common = _host.Service<IWfCommonAppService>();
            var form = common.GetAllCommonChangeEmployeeDataRequest(1001);
            // The recorded status of user 1001 is Married with one child, and the statuses come in
            // the order Single, Married, Divorced, Widowed.
            Assert.Equal(("Married", 1), (form.EmployeeOldData.HRStatusName, form.EmployeeOldData.ChildrenCount));
            Assert.Equal(new[] { "Single", "Married", "Divorced", "Widowed" }, form.HRStatuses.Select(p => p.Name));
            // Employee 3 has a name but no recorded data: the mobile reads null and the children
            // count 0.
            var unrecorded = common.GetEmployeeOldData(3);
            Assert.Equal(("Khaled Omar", null, 0), (unrecorded.EmployeeName, unrecorded.MobileNumber, unrecorded.ChildrenCount));
        }
    }
}
