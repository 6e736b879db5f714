/*
 * Adds branch claims to the principal's first identity when that identity has a user id but no
 * branch id: the current branch from the ambient context, and the user's stored default branch
 * loaded through the user manager.
 */
using System.Security.Principal;
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp.DependencyInjection;
using Ixtetor.Vcp.Identity;
using Ixtetor.Vcp.MultiBranches;

namespace Ixtetor.Vcp.Security.Claims;

public class VcpBranchClaimsPrincipalContributor : IVcpClaimsPrincipalContributor, ITransientDependency
{
    protected IdentityUserManager UserManager { get; }

    public VcpBranchClaimsPrincipalContributor(IdentityUserManager userManager)
    {
        UserManager = userManager;
    }

    public async Task ContributeAsync(VcpClaimsPrincipalContributorContext context)
    {
        var identity = context.ClaimsPrincipal.Identities.FirstOrDefault();
        var userId = identity?.FindUserId();
        if (userId.HasValue)
        {
            // Skips identities that already carry a branch id claim, so running the contributor
            // again adds no duplicate claims.
            if (identity!.FindBranchId() == null)
            {
                var currentBranchId = context.ServiceProvider.GetRequiredService<ICurrentBranch>().Id;

                // Null if no user has this id or the user has no default branch.
                var defaultBranchId = (await UserManager.FindByIdAsync(userId.ToString()!))?.GetDefaultBranchId();

                identity.AddBranchId(currentBranchId);
                identity.AddDefaultBranchId(defaultBranchId);
            }
        }
    }
}
