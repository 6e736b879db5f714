/*
 * Registers a nullable Guid extra property named DefaultBranchId on IdentityUser while services
 * are configured, so the IdentityUserExtensions helpers can read and write it per user.
 */
using Ixtetor.Vcp.Identity;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.MultiBranches;
using Ixtetor.Vcp.ObjectExtending;
using Ixtetor.Vcp.Threading;

namespace Ixtetor.Vcp.Identity.Domain;

[DependsOn(
    typeof(VcpIdentityDomainModule),
    typeof(VcpMultiBranchesModule),
    typeof(VcpIdentityDomainSharedMultiBranchesModule)
    )]
public class VcpIdentityDomainMultiBranchesModule : VcpModule
{
    /// <summary>
    /// Static field, so one runner is shared by every instance of this module.
    /// </summary>
    private static readonly OneTimeRunner OneTimeRunner = new OneTimeRunner();

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        OneTimeRunner.Run(() =>
        {
            // The Guid? type registered here must match the type that GetDefaultBranchId reads.
            ObjectExtensionManager.Instance
                .AddOrUpdateProperty<IdentityUser, Guid?>("DefaultBranchId");
        });
    }
}
