/*
 * Smoke tests that call the API with plain clients from CreateClient, without a bearer token.
 * Unlike Send, the local Get adds no "workflow/" prefix and no user, so each route is written in
 * full; WeatherForecast sits outside that prefix. The tests cover the mobile version check, a 401
 * answer for a range of request and employee-data routes, the request type list and the sample
 * forecast.
 */
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    [Collection(nameof(WorkflowCollection))]
    public class SkeletonTests
    {
        private readonly WorkflowHost _host;

        public SkeletonTests(WorkflowHost host) => _host = host;

        private async Task<JToken> Get(string url)
        {
            // Fails the test with an exception on any non-success status, then parses the body as
            // JSON.
            var response = await _host.CreateClient().GetAsync(url);
            response.EnsureSuccessStatusCode();
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("1.9.9.7", true)]
        [InlineData("1.9.9.8", false)]
        [InlineData("1.10.0", false)]
        public async Task VersionCheckTellsAnOlderAppToUpdate(string version, bool isUpdateRequired)
        {
            var result = await Get("workflow/MobileAppVersion/CheckWorkFlowMobileAppVersionNumber?mobileAppVersionNumber=" + version);
            Assert.Equal(isUpdateRequired, (bool)result["isUpdateRequired"]);
            // No version in these cases forces the update.
            Assert.False((bool)result["isEnforceUpdate"]);
        }

        [Theory]
        [InlineData("GET", "BackToWorkRequest/1")]
        [InlineData("PUT", "AirTicketRequestSignature/EditAirTicketOffer/1")]
        [InlineData("POST", "ChangeDayOffRequestSignature/GetRequestHistory")]
        [InlineData("POST", "CompensationDayOfRestRequestSignature/GetRequestHistory")]
        [InlineData("POST", "CompensationDayOfRestRequestSignature/SaveSignature")]
        [InlineData("GET", "FinancialPaymentHrRequest/GetFinancialPaymentHrRequestTrak")]
        [InlineData("GET", "MedicalInquiryRequest/1")]
        [InlineData("GET", "MedicalInsuranceRequest/1")]
        [InlineData("GET", "PenaltyRequest/GetEmployeePenaltyHistory?employeeCode=1")]
        [InlineData("GET", "PromotionRequest/GetPromotionRequestEmployeeData?employeeCode=1")]
        [InlineData("GET", "VehicleRequest/1")]
        [InlineData("GET", "SocialCareRequest/1")]
        [InlineData("GET", "SocialCareRequest/GetEmpDataBySocialCareTypeCode?employeeCode=1&socialCareTypeCode=1&year=2026")]
        [InlineData("GET", "LoanRequest/1")]
        [InlineData("GET", "LoanRequest/GetTotalSalaryForEmployee?loanTypeCode=1&employeeId=1")]
        [InlineData("GET", "ChangeEmployeeDataRequest/1")]
        [InlineData("GET", "OverTimeRequest/1")]
        [InlineData("GET", "CombinedVacationsRequest/1")]
        [InlineData("GET", "CombinedVacationsRequest/GetEmployeeVacationBalance?employeeCode=1&requestDate=2026-12-14&minFromDate=2026-12-14&maxToDate=2026-12-20")]
        [InlineData("GET", "CombinedVacationsRequest/GetEmployeeDetailsAndVacationBalance?employeeCode=1&requestDate=2026-12-14&minFromDate=2026-12-14&maxToDate=2026-12-20")]
        [InlineData("GET", "CombinedVacationsRequest/GetEmployeeVacationBalanceByType?employeeCode=1&requestDate=2026-12-14&minFromDate=2026-12-14&maxToDate=2026-12-20&vacationCode=1")]
        [InlineData("GET", "CombinedVacationsRequest/GetCombinedVacationRequestForAirTicketRequired?SrchEmployeeId=1")]
        [InlineData("GET", "PermissionRequest/1")]
        [InlineData("GET", "BonusesRequest/1")]
        [InlineData("GET", "FingerPrintRequest/1")]
        [InlineData("GET", "TaskForceRequest/1")]
        [InlineData("GET", "PrintBusinessCardRequest/1")]
        [InlineData("GET", "FingerAreaEmployeeRequest/GetFingerAreaEmployeeRequestSign/1")]
        [InlineData("GET", "ResignationRequest/GetEmployeeVacationBalanceForResignation?employeeCode=1&requestDate=2026-12-14")]
        [InlineData("GET", "AirTicketRequest/GetConsumedAirTicketRequest?employeeCode=1&ticketFromDate=2026-12-14")]
        public async Task RequestAndEmployeeDataNeedAToken(string method, string url)
        {
            // Every case sends the same empty JSON body, even for GET, so only the method and
            // route differ; with no Authorization header the answer must be 401.
            var request = new HttpRequestMessage(new HttpMethod(method), "workflow/" + url) { Content = new StringContent("{}", Encoding.UTF8, "application/json") };
            Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().SendAsync(request)).StatusCode);
        }

        [Fact]
        public async Task RequestTypesAreListed()
        {
            var result = await Get("workflow/RequestType/GetRequestTypeList");
            Assert.Equal("General Request", (string)result[0]["requestTypeNameEn"]);
            // The list also has to contain request type 11.
            Assert.Contains(result, p => (int)p["requestTypeCode"] == 11);
        }

        [Fact]
        public async Task WeatherForecastSampleHasFiveDays()
        {
            var result = await Get("WeatherForecast");
            // The answer must be a JSON array of exactly five items.
            Assert.Equal(5, ((JArray)result).Count);
        }
    }
}
