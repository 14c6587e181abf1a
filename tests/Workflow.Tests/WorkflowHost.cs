using API.MobileWorkflow;
using DAL.Workflow.ApplicationContext;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using SharedKernel.Global;
using SharedKernel.Global.Middleware;
using System;
using System.IO;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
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
            => builder.UseContentRoot(Path.Combine(Root, "001_APIMobileWorkflowControllers"));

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

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "MobileWorkflow.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>ConnectionManager is static, so every test shares one host and none run in parallel.</summary>
    [CollectionDefinition(nameof(WorkflowCollection))]
    public class WorkflowCollection : ICollectionFixture<WorkflowHost> { }
}
