/*
 * Reads the bearer token from the Authorization header, validates its HS256 signature against the
 * configured key, and stores its user code claim as an int under UserItem for the authorization
 * filters. Any failure leaves the item unset and the request goes on.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SharedKernel.Global.Middleware
{
    /// <summary>Keeps the user code of a valid bearer token (HS256, key "Jwt:Key") in HttpContext.Items.</summary>
    public class JWTMiddleware
    {
        public const string UserCodeClaim = "UserCode";
        public const string UserItem = "User";

        private readonly RequestDelegate _next;
        private readonly IConfiguration _configuration;

        public JWTMiddleware(RequestDelegate next, IConfiguration configuration)
        {
            _next = next;
            _configuration = configuration;
        }

        public async Task Invoke(HttpContext context)
        {
            // Takes the text after the last space, so "Bearer abc" gives abc and a value with no
            // scheme is used whole.
            var token = context.Request.Headers["Authorization"].FirstOrDefault()?.Split(" ").Last();
            if (!string.IsNullOrWhiteSpace(token))
            {
                try
                {
                    // Lifetime is still checked by default, and zero skew rejects a token from the
                    // second it expires; issuer and audience are not checked.
                    var principal = new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
                    {
                        ValidateIssuerSigningKey = true,
                        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_configuration["Jwt:Key"])),
                        ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                        ValidateIssuer = false,
                        ValidateAudience = false,
                        ClockSkew = TimeSpan.Zero
                    }, out _);
                    // A missing claim or a non-numeric value throws here and is caught below, so
                    // no user is stored.
                    context.Items[UserItem] = Convert.ToInt32(principal.FindFirst(UserCodeClaim).Value);
                }
                catch (Exception)
                {
                    // An invalid token leaves the request without a user.
                }
            }
            // The next step always runs; refusing unauthenticated calls is left to the filters.
            await _next(context);
        }
    }
}
