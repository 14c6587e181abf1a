/*
 * A filter attribute that refuses with 401 when no user code was stored for the request; the enum
 * names the action kinds the attribute carries in ActionType.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using SharedKernel.Global.Middleware;
using System;

namespace SharedKernel.Global.Filters
{
    public enum DALTATOAuthorizationActions
    {
        Databinding_Searching,
        Reading,
        Adding,
        Editing,
        Deleting
    }

    /// <summary>Answers 401 when the request carries no valid token.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class DALTATOAuthorizationActionAttribute : Attribute, IAuthorizationFilter
    {
        public DALTATOAuthorizationActions ActionType { get; set; }

        public virtual void OnAuthorization(AuthorizationFilterContext context)
        {
            // Only an int stored under the middleware's user key passes; a missing item reads as
            // null and fails.
            if (!(context.HttpContext.Items[JWTMiddleware.UserItem] is int))
                context.Result = new UnauthorizedResult();
        }
    }
}
