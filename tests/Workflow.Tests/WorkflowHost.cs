using API.MobileWorkflow;
using DAL.Workflow.ApplicationContext;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharedKernel.Global;
using SharedKernel.Global.Middleware;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>The API on a temporary database with the ERP sample data loaded.</summary>
    public class WorkflowHost : WebApplicationFactory<Program>
    {
        public static readonly string Root = FindRoot();

        public WorkflowHost()
        {
            var folder = Path.Combine(Path.GetTempPath(), "workflow-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SqlServerStub__DataFolder", folder);
            CreateClient().GetAsync("workflow/RequestType/GetRequestTypeList").Result.EnsureSuccessStatusCode();
            using var scope = Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<WorkflowContext>().Database
                .ExecuteSqlRaw(File.ReadAllText(Path.Combine(Root, "stubs", "erp-sample-data.sql")));
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
            => builder.UseContentRoot(Path.Combine(Root, "API.MobileWorkflow"));

        /// <summary>A client signed in as userCode, the way the ERP's sign-in service would do it.</summary>
        public HttpClient ClientFor(int userCode)
        {
            var client = CreateClient();
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Services.GetRequiredService<IConfiguration>()["Jwt:Key"]));
            var token = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(
                claims: new[] { new Claim(JWTMiddleware.UserCodeClaim, userCode.ToString()) },
                expires: DateTime.UtcNow.AddHours(1),
                signingCredentials: new SigningCredentials(key, SecurityAlgorithms.HmacSha256)));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            client.DefaultRequestHeaders.Add("actionBy", userCode.ToString());
            return client;
        }

        /// <summary>Sends body as JSON to workflow/url as userCode and returns the status and the parsed answer.</summary>
        public async Task<(HttpStatusCode Status, JToken Body)> Send(int userCode, HttpMethod method, string url, object body = null)
        {
            var request = new HttpRequestMessage(method, "workflow/" + url);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await ClientFor(userCode).SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            return (response.StatusCode, text.Length == 0 ? null : JToken.Parse(text));
        }

        /// <summary>Whether the paged list that url answers holds the request id.</summary>
        public async Task<bool> Lists(int userCode, string url, int id)
            => (await Send(userCode, HttpMethod.Post, url, new { })).Body["items"].Any(p => (int)p["masterRequestCode"] == id);

        /// <summary>A service as a controller would get it.</summary>
        public T Service<T>() => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "MobileWorkflow.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>The database folder and the values outside a request are process-wide, so every test shares one host and none run in parallel.</summary>
    [CollectionDefinition(nameof(WorkflowCollection))]
    public class WorkflowCollection : ICollectionFixture<WorkflowHost> { }
}
