/*
 * Declares the module's permissions and ties them to a feature flag. Define adds one group with
 * four parent permissions, each with Create, Update and Delete children. When the shared settings
 * permission SettingUi.Ics already exists, Define also adds a module node under it with two
 * setting permissions. PostDefine then walks the whole group and attaches the feature-gated state
 * checker to each permission in it. The setting permissions sit outside this group, so Define
 * attaches the checker to them directly.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.SettingUi.Permissions;
using Zalvotia.Ics.TestRoomGalsario.Features;
using Zalvotia.Ics.TestRoomGalsario.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SimpleStateChecking;
using static Zalvotia.Ics.TestRoomGalsario.Permissions.TestRoomGalsarioPermissions;

namespace Zalvotia.Ics.TestRoomGalsario.Permissions;

/// <summary>
/// Gates a permission on one named feature: the permission counts as enabled only while that
/// feature is enabled.
/// </summary>
public class TestRoomGalsarioEnableSimpleStateChecker
    : ISimpleStateChecker<PermissionDefinition>
{
    /// <summary>
    /// The only state the checker holds, so one instance can be shared by many permissions.
    /// </summary>
    private readonly string _featureName;

    public TestRoomGalsarioEnableSimpleStateChecker(string featureName)
    {
        _featureName = featureName;
    }

    /// <summary>
    /// Resolves IFeatureChecker from the context's service provider on each check, so no service is
    /// captured when the checker is built at definition time.
    /// </summary>
    public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        return await context.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
    }
}


public class TestRoomGalsarioPermissionDefinitionProvider : PermissionDefinitionProvider
{
    /// <summary>
    /// Runs after Define, so the group and its children exist here. GetPermissionsWithChildren
    /// flattens the tree; with only this provider's definitions that is 4 parents and 12 children,
    /// each given the same checker.
    /// </summary>
    public override void PostDefine(IPermissionDefinitionContext context)
    {


        PermissionGroupDefinition? currentPermissionGroup = context.GetGroupOrNull(TestRoomGalsarioPermissions.GroupName);
        // Null when the group was never defined; then nothing is gated.
        if (currentPermissionGroup != null)
        {
            var stateChecker = new TestRoomGalsarioEnableSimpleStateChecker(TestRoomGalsarioFeatures.EnableModule);
            foreach (var item in currentPermissionGroup.GetPermissionsWithChildren())
            {
                item.StateCheckers.Add(stateChecker);
            }

        }

    }

    public override void Define(IPermissionDefinitionContext context)
    {
        var group = context.AddGroup(TestRoomGalsarioPermissions.GroupName, L("Permission:TestRoomGalsario"));
        // Every permission here is available to both host and tenants, and the children reuse the
        // shared Permission:Create, Update and Delete texts.
        var commissionPermission = group.AddPermission(TestRoomCommission.Default, L("Permission:TestRoomCommission"), MultiTenancySides.Both);
        commissionPermission.AddChild(TestRoomCommission.Create, L("Permission:Create"), MultiTenancySides.Both);
        commissionPermission.AddChild(TestRoomCommission.Update, L("Permission:Update"), MultiTenancySides.Both);
        commissionPermission.AddChild(TestRoomCommission.Delete, L("Permission:Delete"), MultiTenancySides.Both);

        var testItemPermission = group.AddPermission(TestRoomCommissionTestItem.Default, L("Permission:TestRoomCommissionTestItem"), MultiTenancySides.Both);
        testItemPermission.AddChild(TestRoomCommissionTestItem.Create, L("Permission:Create"), MultiTenancySides.Both);
        testItemPermission.AddChild(TestRoomCommissionTestItem.Update, L("Permission:Update"), MultiTenancySides.Both);
        testItemPermission.AddChild(TestRoomCommissionTestItem.Delete, L("Permission:Delete"), MultiTenancySides.Both);


        var sectionPermission = group.AddPermission(TestRoomCommissionSection.Default, L("Permission:TestRoomCommissionSection"), MultiTenancySides.Both);
        sectionPermission.AddChild(TestRoomCommissionSection.Create, L("Permission:Create"), MultiTenancySides.Both);
        sectionPermission.AddChild(TestRoomCommissionSection.Update, L("Permission:Update"), MultiTenancySides.Both);
        sectionPermission.AddChild(TestRoomCommissionSection.Delete, L("Permission:Delete"), MultiTenancySides.Both);

        var contractPermission = group.AddPermission(TestRoomCommissionContract.Default, L("Permission:TestRoomCommissionContract"), MultiTenancySides.Both);
        contractPermission.AddChild(TestRoomCommissionContract.Create, L("Permission:Create"), MultiTenancySides.Both);
        contractPermission.AddChild(TestRoomCommissionContract.Update, L("Permission:Update"), MultiTenancySides.Both);
        contractPermission.AddChild(TestRoomCommissionContract.Delete, L("Permission:Delete"), MultiTenancySides.Both);

        // Hangs the setting permissions under a permission from the settings module. If that
        // permission is not defined when this runs, the block is skipped and the setting
        // permissions do not exist.
        var permissionSetting = context.GetPermissionOrNull(SettingUiPermissions.Ics);
        if (permissionSetting is not null)
        {
            var stateChecker = new TestRoomGalsarioEnableSimpleStateChecker(TestRoomGalsarioFeatures.EnableModule);

            // The module node itself gets no checker; only its two children below are gated on
            // EnableModule.
            var moduleSettingPermission = permissionSetting.AddChild(TestRoomGalsarioPermissions.SettingUi.Default, L("Permission:TestRoomGalsario"), MultiTenancySides.Both);

            moduleSettingPermission.AddChild(TestRoomGalsarioPermissions.SettingUi.ShowBlendRecord, L("Permission:SettingShowBlendRecord"), MultiTenancySides.Both).StateCheckers.Add(stateChecker);
            moduleSettingPermission.AddChild(TestRoomGalsarioPermissions.SettingUi.ShowBlendRecordCement, L("Permission:SettingShowBlendRecordCement"), MultiTenancySides.Both).StateCheckers.Add(stateChecker);
        }
    }

    /// <summary>
    /// Wraps a resource key so the text is looked up in TestRoomGalsarioResource when it is
    /// displayed.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<TestRoomGalsarioResource>(name);
    }
}
