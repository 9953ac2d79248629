using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.TestRoomGalsario.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// The module's services, stored by TestRoomGalsarioDbContext in the SQLite database that the
/// connection string "Default" names; the schema is created when the application starts.
/// </summary>
[DependsOn(typeof(TestRoomGalsarioApplicationContractsModule))]
public class TestRoomGalsarioApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<TestRoomGalsarioDbContext>(options =>
            options.UseSqlite(context.Configuration.GetConnectionString("Default")));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<TestRoomGalsarioDbContext>().Database.EnsureCreated();
    }
}
