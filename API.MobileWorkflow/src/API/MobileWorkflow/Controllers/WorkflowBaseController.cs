/*
 * Extends the shared controller base with two boolean flags read from the current request's
 * headers and two fixed values for the mobile API. Each flag is re-read from HttpContext on every
 * access, so it reflects only the current request.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using SharedKernel.Global;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Linq;

namespace API.MobileWorkflow.Controllers
{
    public class WorkflowBaseController : DALTATOControllerBaseController
    {
        public bool IsSendMail
        {
            get
            {

                var mailHeader = HttpContext.Request.Headers.TryGetValue("IsSendMail", out StringValues headerValueSendMail);
                // A missing header gives true. A present value goes through Convert.ToBoolean, so
                // "True" or "false" parse, an empty header (null first value) gives false, and
                // other text throws FormatException.
                return mailHeader ? Convert.ToBoolean(headerValueSendMail.FirstOrDefault()) : true;
            }
        }

        public bool IsGeneralPassword
        {
            get
            {

                var genPassHeader = HttpContext.Request.Headers.TryGetValue("IsGeneralPassword", out StringValues headerValueGenPass);
                // Parsed the same way as IsSendMail, but a missing header gives false.
                return genPassHeader ? Convert.ToBoolean(headerValueGenPass.FirstOrDefault()) : false;
            }

        }

        public WorkflowBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {

        }

        /// <summary>
        /// Both values are constants rather than configuration.
        /// </summary>
        public int MobileApiVersionNumber => 1998;
        public bool IsEnforceUpdate => false;


    }
}
