using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Starts an ABP application on the given module, with the module's feature on or at its default,
/// and a SQLite database and a file folder of its own.
/// </summary>
public static class TestApplication
{
    public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync<TModule>(bool enableModule)
        where TModule : IAbpModule
    {
        var folder = NewFolder();
        var settings = new Dictionary<string, string>
        {
            ["Abp:Telemetry:IsEnabled"] = "false",
            ["ConnectionStrings:Default"] = "Data Source=" + Path.Combine(folder, "test.db"),
            ["TestRoomGalsario:FileRoot"] = Path.Combine(folder, "files")
        };
        if (enableModule)
        {
            settings["Features:Ics.TestRoomGalsario.EnableModule"] = "true";
        }

        var application = await AbpApplicationFactory.CreateAsync<TModule>(options =>
            options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(settings).Build()));
        await application.InitializeAsync();
        return application;
    }

    public static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "TestRoomGalsario.Tests", Guid.NewGuid().ToString("N"))).FullName;
    }
}
