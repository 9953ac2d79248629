// Stand-in for ABP's localization (Volo.Abp.Localization), which no registry serves here: a
// resource's texts come from the JSON files ({"culture": ..., "texts": {...}}) embedded in the
// resource's assembly under the path given to AddVirtualJson.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Localization;

/// <summary>
/// A text of a resource, named by its key.
/// </summary>
public class LocalizableString
{
    public Type ResourceType { get; }

    public string Name { get; }

    public LocalizableString(Type resourceType, string name)
    {
        ResourceType = resourceType;
        Name = name;
    }

    public static LocalizableString Create<TResource>(string name)
    {
        return new LocalizableString(typeof(TResource), name);
    }

    public LocalizedString Localize(IStringLocalizerFactory stringLocalizerFactory)
    {
        return stringLocalizerFactory.Create(ResourceType)[Name];
    }
}

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Add<TResource>(string defaultCultureName)
    {
        var resource = new LocalizationResource(typeof(TResource), defaultCultureName);
        Add(typeof(TResource), resource);
        return resource;
    }
}

public class LocalizationResource
{
    public Type ResourceType { get; }

    public string DefaultCultureName { get; }

    public List<string> VirtualJsonPaths { get; } = new();

    public LocalizationResource(Type resourceType, string defaultCultureName)
    {
        ResourceType = resourceType;
        DefaultCultureName = defaultCultureName;
    }

    public LocalizationResource AddVirtualJson(string virtualPath)
    {
        VirtualJsonPaths.Add(virtualPath);
        return this;
    }
}

/// <summary>
/// Makes one localizer per registered resource.
/// </summary>
public class AbpStringLocalizerFactory : IStringLocalizerFactory, ISingletonDependency
{
    private readonly AbpLocalizationOptions _options;
    private readonly ConcurrentDictionary<Type, IStringLocalizer> _localizers = new();

    public AbpStringLocalizerFactory(IOptions<AbpLocalizationOptions> options)
    {
        _options = options.Value;
    }

    public IStringLocalizer Create(Type resourceSource)
    {
        // A type that was never registered throws KeyNotFoundException here; ABP passes it to the
        // inner factory instead.
        return _localizers.GetOrAdd(resourceSource, type => new JsonStringLocalizer(_options.Resources[type]));
    }

    public IStringLocalizer Create(string baseName, string location)
    {
        // Throws here, where ABP hands a request by name to the inner factory.
        throw new NotSupportedException("Resources are created by type.");
    }
}

/// <summary>
/// Looks a key up in the current UI culture, then in the resource's default culture; a key found in
/// neither comes back as itself, marked not found.
/// </summary>
public class JsonStringLocalizer : IStringLocalizer
{
    private readonly LocalizationResource _resource;
    private readonly Dictionary<string, Dictionary<string, string>> _textsByCulture = new();

    public JsonStringLocalizer(LocalizationResource resource)
    {
        _resource = resource;
        var assembly = resource.ResourceType.Assembly;
        foreach (var prefix in resource.VirtualJsonPaths.Select(path => path.Replace('/', '.') + "."))
        {
            foreach (var name in assembly.GetManifestResourceNames().Where(name => name.Contains(prefix) && name.EndsWith(".json")))
            {
                using var stream = assembly.GetManifestResourceStream(name)!;
                var file = JsonDocument.Parse(stream).RootElement;
                _textsByCulture[file.GetProperty("culture").GetString()!] = file.GetProperty("texts").Deserialize<Dictionary<string, string>>()!;
            }
        }
    }

    public LocalizedString this[string name]
    {
        get
        {
            var value = GetTexts().GetValueOrDefault(name);
            return new LocalizedString(name, value ?? name, value == null);
        }
    }

    public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name].Value, arguments));

    /// <summary>
    /// includeParentCultures is ignored, so only the one culture chosen by GetTexts is listed; ABP
    /// adds parent and default cultures when it is true.
    /// </summary>
    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
    {
        return GetTexts().Select(text => new LocalizedString(text.Key, text.Value));
    }

    private Dictionary<string, string> GetTexts()
    {
        // Only the exact culture name is tried before the default culture, so en-US does not fall
        // back to en texts as it does in ABP.
        return _textsByCulture.GetValueOrDefault(CultureInfo.CurrentUICulture.Name)
               ?? _textsByCulture.GetValueOrDefault(_resource.DefaultCultureName)
               ?? new Dictionary<string, string>();
    }
}
