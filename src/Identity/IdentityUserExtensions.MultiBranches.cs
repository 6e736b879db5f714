/*
 * Reads and writes a user's DefaultBranchId extra property as a nullable Guid, under the name the
 * domain module registers.
 */
using Ixtetor.Vcp.Data;

namespace Ixtetor.Vcp.Identity;

public static class IdentityUserExtensions
{
    public static Guid? GetDefaultBranchId(this IdentityUser user)
    {
        return user.GetProperty<Guid?>("DefaultBranchId");
    }

    public static IdentityUser SetDefaultBranchId(this IdentityUser user, Guid? branchId)
    {
        return user.SetProperty("DefaultBranchId", branchId);
    }
}
