// Stand-in for ABP's features (Volo.Abp.Features), which no registry serves here. There is no
// feature management: a value comes from configuration key "Features:<name>", else the default.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features;

/// <summary>
/// Loading it registers the feature definition manager and checker by convention.
/// </summary>
public class AbpFeaturesModule : AbpModule
{
}

public abstract class FeatureDefinitionProvider
{
    public abstract void Define(IFeatureDefinitionContext context);
}

public interface IFeatureDefinitionContext
{
    FeatureGroupDefinition AddGroup(string name, LocalizableString? displayName = null);
}

public class FeatureGroupDefinition
{
    public string Name { get; }

    public LocalizableString? DisplayName { get; }

    public List<FeatureDefinition> Features { get; } = new();

    public FeatureGroupDefinition(string name, LocalizableString? displayName)
    {
        Name = name;
        DisplayName = displayName;
    }

    public FeatureDefinition AddFeature(
        string name,
        string? defaultValue = null,
        LocalizableString? displayName = null,
        LocalizableString? description = null,
        ToggleStringValueType? valueType = null,
        bool isVisibleToClients = true,
        bool isAvailableToHost = true)
    {
        var feature = new FeatureDefinition
        {
            Name = name,
            DefaultValue = defaultValue,
            DisplayName = displayName,
            Description = description,
            ValueType = valueType,
            IsVisibleToClients = isVisibleToClients,
            IsAvailableToHost = isAvailableToHost
        };
        Features.Add(feature);
        return feature;
    }
}

public class FeatureDefinition
{
    public string Name { get; init; } = default!;

    public string? DefaultValue { get; init; }

    public LocalizableString? DisplayName { get; init; }

    public LocalizableString? Description { get; init; }

    public ToggleStringValueType? ValueType { get; init; }

    public bool IsVisibleToClients { get; init; }

    public bool IsAvailableToHost { get; init; }
}

public interface IFeatureDefinitionManager
{
    Task<FeatureDefinition?> GetOrNullAsync(string name);

    Task<IReadOnlyList<FeatureGroupDefinition>> GetGroupsAsync();
}

/// <summary>
/// Runs the loaded modules' providers once, on first use.
/// </summary>
public class FeatureDefinitionManager : IFeatureDefinitionManager, IFeatureDefinitionContext, ISingletonDependency
{
    private readonly List<FeatureGroupDefinition> _groups = new();
    private readonly Lazy<IReadOnlyList<FeatureGroupDefinition>> _definedGroups;

    public FeatureDefinitionManager(IServiceProvider serviceProvider)
    {
        _definedGroups = new Lazy<IReadOnlyList<FeatureGroupDefinition>>(() =>
        {
            DefinitionProviders.Create<FeatureDefinitionProvider>(serviceProvider).ForEach(provider => provider.Define(this));
            return _groups;
        });
    }

    public Task<FeatureDefinition?> GetOrNullAsync(string name)
    {
        // Returns the first feature of the name, whereas ABP refuses two features of one name when
        // it builds its definitions.
        return Task.FromResult(_definedGroups.Value.SelectMany(group => group.Features).FirstOrDefault(feature => feature.Name == name));
    }

    public Task<IReadOnlyList<FeatureGroupDefinition>> GetGroupsAsync()
    {
        return Task.FromResult(_definedGroups.Value);
    }

    FeatureGroupDefinition IFeatureDefinitionContext.AddGroup(string name, LocalizableString? displayName)
    {
        var group = new FeatureGroupDefinition(name, displayName);
        // A group name added twice keeps both groups here; ABP throws an AbpException.
        _groups.Add(group);
        return group;
    }
}

public interface IFeatureChecker
{
    Task<bool> IsEnabledAsync(string name);
}

/// <summary>
/// A feature is enabled when its value is "true", case ignored.
/// </summary>
public class FeatureChecker : IFeatureChecker, ITransientDependency
{
    private readonly IConfiguration _configuration;
    private readonly IFeatureDefinitionManager _featureDefinitionManager;

    public FeatureChecker(IConfiguration configuration, IFeatureDefinitionManager featureDefinitionManager)
    {
        _configuration = configuration;
        _featureDefinitionManager = featureDefinitionManager;
    }

    public async Task<bool> IsEnabledAsync(string name)
    {
        // A name with no definition still yields its configured value here; ABP throws for an
        // undefined feature.
        var value = _configuration["Features:" + name] ?? (await _featureDefinitionManager.GetOrNullAsync(name))?.DefaultValue;
        // Any value other than true is false here, whereas ABP parses a non-empty value as a
        // boolean and throws when it is not one.
        return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }
}
