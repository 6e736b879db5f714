/*
 * Defines an async hook that receives, in one context record, a principal and a service provider
 * to resolve services from.
 */
using System.Security.Claims;

namespace Ixtetor.Vcp.Security.Claims;

public interface IVcpClaimsPrincipalContributor
{
    Task ContributeAsync(VcpClaimsPrincipalContributorContext context);
}

public record VcpClaimsPrincipalContributorContext(ClaimsPrincipal ClaimsPrincipal, IServiceProvider ServiceProvider);
