using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Starts an ABP application on the given module, with the module's feature on or at its default.
/// </summary>
public static class TestApplication
{
    public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync<TModule>(bool enableModule, Dictionary<string, string> settings = null)
        where TModule : IAbpModule
    {
        settings ??= new Dictionary<string, string>();
        settings["Abp:Telemetry:IsEnabled"] = "false";
        if (enableModule)
        {
            settings["Features:Ics.TestRoomGalsario.EnableModule"] = "true";
        }

        var application = await AbpApplicationFactory.CreateAsync<TModule>(options =>
            options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(settings).Build()));
        await application.InitializeAsync();
        return application;
    }
}
