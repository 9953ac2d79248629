using Volo.Abp.Modularity;
using Zalvotia.Ics.SettingUi;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// The web host's module: the module's services beside the SettingUi module.
/// </summary>
[DependsOn(typeof(SettingUiModule), typeof(TestRoomGalsarioApplicationModule))]
public class TestRoomGalsarioHostModule : AbpModule
{
}
