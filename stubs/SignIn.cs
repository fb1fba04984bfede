// Stands in for Volo.Abp.Users, Volo.Abp.Authorization and the sign-in of ABP's account module: every request is
// signed in as the user of configuration CurrentUser:Id and CurrentUser:Name.
using System;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Users
{
    public interface ICurrentUser
    {
        Guid? Id { get; }
        string Name { get; }
    }

    public class CurrentUser(IHttpContextAccessor accessor) : ICurrentUser, ITransientDependency
    {
        public Guid? Id => Guid.TryParse(accessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier), out var id) ? id : null;
        /// <summary>
        /// Reads ClaimTypes.Name, which ABP's CurrentUser exposes as UserName. ABP's Name comes
        /// from the given-name claim instead.
        /// </summary>
        public string Name => accessor.HttpContext?.User.FindFirstValue(ClaimTypes.Name);
    }

    public class ConfiguredUserAuthenticationHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder, IConfiguration configuration)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        protected override Task<AuthenticateResult> HandleAuthenticateAsync() =>
            Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity(
                [new Claim(ClaimTypes.NameIdentifier, configuration["CurrentUser:Id"]), new Claim(ClaimTypes.Name, configuration["CurrentUser:Name"])],
                Scheme.Name)), Scheme.Name)));
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException : Exception
    {
    }
}
