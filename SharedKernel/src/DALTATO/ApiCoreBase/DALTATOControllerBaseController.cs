/*
 * Base for the workflow API controllers: it keeps the configuration and integration manager its
 * subclasses pass in, reads the caller's details from request headers, and turns exceptions into
 * problem responses whose status tells rule violations from failures.
 */
using DALTATO.Integration;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DALTATO.ApiCoreBase
{
    [ApiController]
    [Route("workflow/[controller]")]
    public class DALTATOControllerBaseController : ControllerBase
    {
        protected readonly IConfiguration Configuration;
        protected readonly IIntegrationManagerForCore IntegrationManager;

        public DALTATOControllerBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
        {
            Configuration = configuration;
            IntegrationManager = integrationManager;
        }

        /// <summary>
        /// A missing header counts as 0; a header that is not a whole number throws FormatException
        /// when read, for ActionBy, MenuCode and CountryCode alike.
        /// </summary>
        public int ActionBy => Convert.ToInt32(Header("actionBy") ?? "0");
        /// <summary>
        /// The server's local clock at the moment of reading, not a time sent by the client.
        /// </summary>
        public DateTime ActionDate => GetClientDateTime(DateTime.UtcNow);
        public int MenuCode => Convert.ToInt32(Header("MenuCode") ?? "0");
        public int CountryCode => Convert.ToInt32(Header("CountryCode") ?? "0");
        public string WinUserName => Header("WinUserName");
        public string IPAddress => HttpContext.Connection.RemoteIpAddress?.ToString();
        public bool IsAuditingDataEnabled => Configuration.GetValue<bool>("IsAuditingDataEnabled");

        [NonAction]
        public DateTime GetClientDateTime(DateTime utc) => utc.ToLocalTime();

        [NonAction]
        public ActionResult GetOk(object value) => Ok(value);

        /// <summary>
        /// BusinessException becomes 400 and any other exception 500, with the exception message as
        /// the problem detail.
        /// </summary>
        [NonAction]
        public Task<ActionResult> GetProblem(Exception exception)
            => Task.FromResult<ActionResult>(Problem(exception.Message,
                statusCode: exception is BusinessException ? StatusCodes.Status400BadRequest : StatusCodes.Status500InternalServerError));

        private string Header(string name)
            => HttpContext.Request.Headers.TryGetValue(name, out var value) ? value.FirstOrDefault() : null;
    }
}
