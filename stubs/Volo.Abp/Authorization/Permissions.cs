// Stand-in for ABP's permission definitions (Volo.Abp.Authorization.Permissions), which no registry
// serves here: the members that the module's providers call, and the definition manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions;

/// <summary>
/// Defines permissions. Every provider's Define runs before any PostDefine.
/// </summary>
public abstract class PermissionDefinitionProvider
{
    public abstract void Define(IPermissionDefinitionContext context);

    public virtual void PostDefine(IPermissionDefinitionContext context)
    {
    }
}

public interface IPermissionDefinitionContext
{
    PermissionGroupDefinition AddGroup(string name, LocalizableString? displayName = null);

    PermissionGroupDefinition? GetGroupOrNull(string name);

    /// <summary>
    /// Looks in every group, children included.
    /// </summary>
    PermissionDefinition? GetPermissionOrNull(string name);
}

public class PermissionGroupDefinition
{
    public string Name { get; }

    public LocalizableString? DisplayName { get; }

    public List<PermissionDefinition> Permissions { get; } = new();

    public PermissionGroupDefinition(string name, LocalizableString? displayName)
    {
        // The name is not checked for null, and a missing display name stays null here; ABP's
        // group throws on a null name and shows the name itself when no display name is given.
        Name = name;
        DisplayName = displayName;
    }

    public PermissionDefinition AddPermission(string name, LocalizableString? displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
    {
        var permission = new PermissionDefinition(name, displayName, multiTenancySide);
        Permissions.Add(permission);
        return permission;
    }

    /// <summary>
    /// The group's permissions and all their descendants, parents first.
    /// </summary>
    public List<PermissionDefinition> GetPermissionsWithChildren()
    {
        return Permissions.SelectMany(permission => permission.GetSelfAndDescendants()).ToList();
    }
}

public class PermissionDefinition : IHasSimpleStateCheckers<PermissionDefinition>
{
    public string Name { get; }

    public LocalizableString? DisplayName { get; }

    public MultiTenancySides MultiTenancySide { get; }

    public PermissionDefinition? Parent { get; private set; }

    public List<PermissionDefinition> Children { get; } = new();

    public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

    public PermissionDefinition(string name, LocalizableString? displayName, MultiTenancySides multiTenancySide)
    {
        // As with groups, there is no null check on the name and no fallback of the display name
        // to the name, both of which ABP's PermissionDefinition has.
        Name = name;
        DisplayName = displayName;
        MultiTenancySide = multiTenancySide;
    }

    public PermissionDefinition AddChild(string name, LocalizableString? displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
    {
        var child = new PermissionDefinition(name, displayName, multiTenancySide) { Parent = this };
        Children.Add(child);
        return child;
    }

    internal IEnumerable<PermissionDefinition> GetSelfAndDescendants()
    {
        return Children.SelectMany(child => child.GetSelfAndDescendants()).Prepend(this);
    }
}

public interface IPermissionDefinitionManager
{
    Task<PermissionDefinition?> GetOrNullAsync(string name);

    Task<IReadOnlyList<PermissionGroupDefinition>> GetGroupsAsync();
}

/// <summary>
/// Runs the loaded modules' providers once, on first use, and refuses two permissions of one name.
/// </summary>
public class PermissionDefinitionManager : IPermissionDefinitionManager, IPermissionDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, PermissionGroupDefinition> _groups = new();
    private readonly Lazy<Dictionary<string, PermissionDefinition>> _permissions;

    public PermissionDefinitionManager(IServiceProvider serviceProvider)
    {
        _permissions = new Lazy<Dictionary<string, PermissionDefinition>>(() =>
        {
            var providers = DefinitionProviders.Create<PermissionDefinitionProvider>(serviceProvider);
            providers.ForEach(provider => provider.Define(this));
            providers.ForEach(provider => provider.PostDefine(this));
            var permissions = new Dictionary<string, PermissionDefinition>();
            foreach (var permission in AllPermissions())
            {
                if (!permissions.TryAdd(permission.Name, permission))
                {
                    throw new AbpException("There is more than one permission named " + permission.Name);
                }
            }
            return permissions;
        });
    }

    public Task<PermissionDefinition?> GetOrNullAsync(string name)
    {
        return Task.FromResult(_permissions.Value.GetValueOrDefault(name));
    }

    public Task<IReadOnlyList<PermissionGroupDefinition>> GetGroupsAsync()
    {
        _ = _permissions.Value;
        return Task.FromResult<IReadOnlyList<PermissionGroupDefinition>>(_groups.Values.ToList());
    }

    PermissionGroupDefinition IPermissionDefinitionContext.AddGroup(string name, LocalizableString? displayName)
    {
        var group = new PermissionGroupDefinition(name, displayName);
        // A group name added twice throws the dictionary's ArgumentException here; ABP throws an
        // AbpException that names the group.
        _groups.Add(name, group);
        return group;
    }

    PermissionGroupDefinition? IPermissionDefinitionContext.GetGroupOrNull(string name)
    {
        return _groups.GetValueOrDefault(name);
    }

    PermissionDefinition? IPermissionDefinitionContext.GetPermissionOrNull(string name)
    {
        return AllPermissions().FirstOrDefault(permission => permission.Name == name);
    }

    private IEnumerable<PermissionDefinition> AllPermissions()
    {
        return _groups.Values.SelectMany(group => group.GetPermissionsWithChildren());
    }
}
