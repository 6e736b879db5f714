// Stand-in for the Vcp framework: only the members that src/ calls.
namespace Ixtetor.Vcp.DependencyInjection
{
    public interface ITransientDependency;
}

namespace Ixtetor.Vcp.Threading
{
    public class OneTimeRunner
    {
        private int _hasRun;
        public void Run(Action action)
        {
            if (Interlocked.Exchange(ref _hasRun, 1) == 0)
            {
                action();
            }
        }
    }
}

namespace Ixtetor.Vcp.Modularity
{
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] dependedTypes) { }
    }

    public class ServiceConfigurationContext;

    public abstract class VcpModule
    {
        public virtual void ConfigureServices(ServiceConfigurationContext context) { }
    }
}

namespace Ixtetor.Vcp.ObjectExtending
{
    public class ObjectExtensionManager
    {
        public static ObjectExtensionManager Instance { get; } = new();
        public Dictionary<(Type, string), Type> Properties { get; } = [];
        public void AddOrUpdateProperty<TObject, TProperty>(string name) => Properties[(typeof(TObject), name)] = typeof(TProperty);
    }
}

namespace Ixtetor.Vcp.Data
{
    public static class PropertyExtensions
    {
        public static T? GetProperty<T>(this Identity.IdentityUser user, string name) => user.ExtraProperties.GetValueOrDefault(name) is T value ? value : default;
        public static Identity.IdentityUser SetProperty(this Identity.IdentityUser user, string name, object? value)
        {
            user.ExtraProperties[name] = value;
            return user;
        }
    }
}

namespace Ixtetor.Vcp.Identity
{
    public record IdentityUser(Guid Id)
    {
        public Dictionary<string, object?> ExtraProperties { get; } = [];
    }

    public class IdentityUserManager(params IdentityUser[] users)
    {
        public Task<IdentityUser?> FindByIdAsync(string id) => Task.FromResult(users.FirstOrDefault(user => user.Id.ToString() == id));
    }

    public class VcpIdentityDomainModule : Modularity.VcpModule;
}

namespace Ixtetor.Vcp.MultiBranches
{
    public interface ICurrentBranch { Guid? Id { get; } }

    public record CurrentBranch(Guid? Id) : ICurrentBranch;

    public class VcpMultiBranchesModule : Modularity.VcpModule;
}
