/*
 * Runs the token check of its base, then asks the application database whether the user holds any
 * listed menu code, answering 403 if none does.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Middleware;
using System.Linq;

namespace SharedKernel.Global.Filters
{
    /// <summary>Also needs the signed-in user to hold one of the menu codes in the ERP's UserPrivileges table.</summary>
    public class DALTATOPermissionAction : DALTATOAuthorizationActionAttribute
    {
        private readonly int[] _menuCodes;

        public DALTATOPermissionAction(params int[] menuCodes) => _menuCodes = menuCodes;

        public override void OnAuthorization(AuthorizationFilterContext context)
        {
            base.OnAuthorization(context);
            // A 401 from the base stops here, before the cast below, which would fail on a missing
            // user.
            if (context.Result != null)
                return;
            var userCode = (int)context.HttpContext.Items[JWTMiddleware.UserItem];
            // Opens a context on the current request's AppConnectionString, so ConnectionManager
            // must hold it before filters run.
            using var db = new DbContext(new DbContextOptionsBuilder().UseSqlServer(ConnectionManager.AppConnectionString).Options);
            // Any stops at the first code with a matching row; an empty code list grants nothing
            // and ends in 403.
            var granted = _menuCodes.Any(menuCode => db.Database
                .SqlQuery<int>($"SELECT COUNT(*) AS Value FROM UserPrivileges WHERE UserCode = {userCode} AND MenuCode = {menuCode}")
                .AsEnumerable().First() > 0);
            if (!granted)
                context.Result = new StatusCodeResult(StatusCodes.Status403Forbidden);
        }
    }
}
