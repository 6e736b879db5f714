/*
 * Reads and writes GUID-valued claims on a ClaimsIdentity. Lookups parse the first claim of a
 * type, and writes append a claim only for a non-null id.
 */
using System.Security.Claims;

namespace System.Security.Principal;

public static class VcpClaimsIdentityExtensions
{
    public static Guid? FindUserId(this ClaimsIdentity identity) => Find(identity, ClaimTypes.NameIdentifier);

    public static Guid? FindBranchId(this ClaimsIdentity identity) => Find(identity, "branchid");

    public static void AddBranchId(this ClaimsIdentity identity, Guid? id) => Add(identity, "branchid", id);

    public static void AddDefaultBranchId(this ClaimsIdentity identity, Guid? id) => Add(identity, "defaultbranchid", id);

    /// <summary>
    /// A missing claim and a value that isn't a GUID both give null rather than throwing.
    /// </summary>
    private static Guid? Find(ClaimsIdentity identity, string type) => Guid.TryParse(identity.FindFirst(type)?.Value, out var id) ? id : null;

    private static void Add(ClaimsIdentity identity, string type, Guid? id)
    {
        // A null id adds nothing, and nothing checks for an existing claim, so repeated calls
        // append duplicate claims.
        if (id.HasValue)
        {
            identity.AddClaim(new Claim(type, id.Value.ToString()));
        }
    }
}
