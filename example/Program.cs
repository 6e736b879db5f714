/*
 * Builds a user whose default branch id comes from args[1], an identity holding that user's id
 * claim, and a provider whose current branch comes from args[0]. It then runs the branch
 * contributor on a principal wrapping that identity and prints the identity's claims one per line.
 */
#:project ../src
using System.Security.Claims;
using Ixtetor.Vcp.Identity;
using Ixtetor.Vcp.Identity.Domain;
using Ixtetor.Vcp.MultiBranches;
using Ixtetor.Vcp.Security.Claims;
using Microsoft.Extensions.DependencyInjection;

new VcpIdentityDomainMultiBranchesModule().ConfigureServices(new());
// Fewer than two arguments, or a value that isn't a GUID, throws here or on the provider line
// before any claim is printed.
var user = new IdentityUser(Guid.NewGuid()).SetDefaultBranchId(Guid.Parse(args[1]));
var identity = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, user.Id.ToString())]);
var provider = new ServiceCollection().AddSingleton<ICurrentBranch>(new CurrentBranch(Guid.Parse(args[0]))).BuildServiceProvider();
await new VcpBranchClaimsPrincipalContributor(new(user)).ContributeAsync(new(new ClaimsPrincipal(identity), provider));
Console.WriteLine(string.Join('\n', identity.Claims));
