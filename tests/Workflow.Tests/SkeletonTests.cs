using Newtonsoft.Json.Linq;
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
            var response = await _host.CreateClient().GetAsync(url);
            response.EnsureSuccessStatusCode();
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("1.9.9.7", true)]
        [InlineData("1.9.9.8", false)]
        public async Task VersionCheckTellsAnOlderAppToUpdate(string version, bool isUpdateRequired)
        {
            var result = await Get("workflow/MobileAppVersion/CheckWorkFlowMobileAppVersionNumber?mobileAppVersionNumber=" + version);
            Assert.Equal(isUpdateRequired, (bool)result["isUpdateRequired"]);
            Assert.False((bool)result["isEnforceUpdate"]);
        }

        [Fact]
        public async Task RequestTypesAreListed()
        {
            var result = await Get("workflow/RequestType/GetRequestTypeList");
            Assert.Equal("General Request", (string)result[0]["requestTypeNameEn"]);
            Assert.Contains(result, p => (int)p["requestTypeCode"] == 11);
        }

        [Fact]
        public async Task WeatherForecastSampleHasFiveDays()
        {
            var result = await Get("WeatherForecast");
            Assert.Equal(5, ((JArray)result).Count);
        }
    }
}
