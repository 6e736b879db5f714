/*
 * Runs as a file-based script of assertions. Configuring the module must register a Guid?
 * DefaultBranchId extra property on IdentityUser, and a fresh user must have no default branch id.
 * Repeated contributor calls must then leave exactly the user, current branch and default branch
 * claims, in that order.
 */
#:package xunit.v3.assert@3.2.2
#:project ../src
using System.Security.Claims;
using Ixtetor.Vcp.Identity;
using Ixtetor.Vcp.Identity.Domain;
using Ixtetor.Vcp.MultiBranches;
using Ixtetor.Vcp.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

new VcpIdentityDomainMultiBranchesModule().ConfigureServices(new());
Assert.Equal(typeof(Guid?), Ixtetor.Vcp.ObjectExtending.ObjectExtensionManager.Instance.Properties[(typeof(IdentityUser), "DefaultBranchId")]);

var branchId = Guid.NewGuid();
var defaultBranchId = Guid.NewGuid();
Assert.Null(new IdentityUser(default).GetDefaultBranchId());
var user = new IdentityUser(Guid.NewGuid()).SetDefaultBranchId(defaultBranchId);
var identity = new ClaimsIdentity();
var contribute = new VcpBranchClaimsPrincipalContributor(new(user)).ContributeAsync;
var context = new VcpClaimsPrincipalContributorContext(new(identity), new ServiceCollection().AddSingleton<ICurrentBranch>(new CurrentBranch(branchId)).BuildServiceProvider());
// The identity has no NameIdentifier claim yet, so the final assertion requires this call to add
// no claim.
await contribute(context);
// The principal in the context wraps this same identity instance, so later calls see this claim.
identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()));
await contribute(context);
// The second call must add nothing, because the final assertion allows exactly three claims.
await contribute(context);
// The user id claim comes first because it was added by hand before the contributor's claims.
Assert.Equal([user.Id, branchId, defaultBranchId], identity.Claims.Select(claim => Guid.Parse(claim.Value)));
