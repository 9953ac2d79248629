// Stand-in for the SettingUi module, which this module's permissions hang under and which is not part
// of this project: its provider defines the SettingUi group with ShowSettingPage and Ics. Its
// permissions exist only where a host depends on this module.
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SettingUi.Permissions;

namespace Zalvotia.Ics.SettingUi;

[DependsOn(typeof(AbpAuthorizationModule))]
public class SettingUiModule : AbpModule
{
}

public class SettingUiPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        var group = context.AddGroup(SettingUiPermissions.GroupName);
        group.AddPermission(SettingUiPermissions.ShowSettingPage);
        group.AddPermission(SettingUiPermissions.Ics);
    }
}
