using Zalvotia.Ics.TestRoomGalsario.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Registers the module's localization resource, which the feature and permission display names
/// are read from.
/// </summary>
public class TestRoomGalsarioDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources.Add<TestRoomGalsarioResource>("zh-Hans").AddVirtualJson("/Localization/TestRoomGalsario");
        });
    }
}
