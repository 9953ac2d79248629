// Part of the ABP stand-ins: how the definition managers find the providers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp;

internal static class DefinitionProviders
{
    /// <summary>
    /// Creates every concrete TProvider that the loaded modules' assemblies hold, in module order,
    /// so that a provider takes part only where its module is loaded.
    /// </summary>
    public static List<TProvider> Create<TProvider>(IServiceProvider serviceProvider)
    {
        return serviceProvider.GetRequiredService<IModuleContainer>().Modules
            .Select(module => module.Assembly)
            .Distinct()
            .SelectMany(assembly => assembly.GetTypes())
            .Where(type => typeof(TProvider).IsAssignableFrom(type) && !type.IsAbstract)
            .Select(type => (TProvider)ActivatorUtilities.CreateInstance(serviceProvider, type))
            .ToList();
    }
}
