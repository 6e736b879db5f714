/*
 * Declares a module type that adds no members to VcpModule.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.Identity;

public class VcpIdentityDomainSharedMultiBranchesModule : VcpModule;
