using System.Threading.Tasks;
using Zalvotia.Ics.SettingUi.Permissions;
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
/// Makes a permission count as enabled only while the given feature is on for the current context,
/// so the whole module can be switched off per tenant.
/// </summary>
public class TestRoomGalsarioEnableSimpleStateChecker
    : ISimpleStateChecker<PermissionDefinition>
{
    private readonly string _featureName;

    public TestRoomGalsarioEnableSimpleStateChecker(string featureName)
    {
        _featureName = featureName;
    }

    public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        // Resolved from the context's provider on every check, so the answer follows the current
        // tenant's scope.
        return await context.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
    }
}


public class TestRoomGalsarioPermissionDefinitionProvider : PermissionDefinitionProvider
{
    /// <summary>
    /// PostDefine runs after every provider's Define, so permissions that other providers add to
    /// this group also get the feature check.
    /// </summary>
    public override void PostDefine(IPermissionDefinitionContext context)
    {


        PermissionGroupDefinition? currentPermissionGroup = context.GetGroupOrNull(TestRoomGalsarioPermissions.GroupName);
        // If the group was never defined, no checker is attached and nothing fails.
        if (currentPermissionGroup != null)
        {
            // One instance is shared by all permissions; it holds only the feature name, so
            // sharing is harmless.
            var stateChecker = new TestRoomGalsarioEnableSimpleStateChecker("Ics.TestRoomGalsario.EnableModule");
            // Includes children, so Create, Update and Delete are gated along with their parents.
            foreach (var item in currentPermissionGroup.GetPermissionsWithChildren())
            {
                item.StateCheckers.Add(stateChecker);
            }

        }

    }

    public override void Define(IPermissionDefinitionContext context)
    {
        // The group name must stay equal to the one PostDefine looks up, or the feature gate
        // silently drops away.
        var myGroup = context.AddGroup(TestRoomGalsarioPermissions.GroupName, L("Permission:TestRoomGalsario"));
        var permission1 = myGroup.AddPermission(TestRoomCommission.Default, L("Permission:TestRoomCommission"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both);
        permission1.AddChild(TestRoomCommission.Create, L("Permission:Create"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission1.AddChild(TestRoomCommission.Update, L("Permission:Update"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission1.AddChild(TestRoomCommission.Delete, L("Permission:Delete"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);

        var permission2 = myGroup.AddPermission(TestRoomCommissionTestItem.Default, L("Permission:TestRoomCommissionTestItem"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both);
        permission2.AddChild(TestRoomCommissionTestItem.Create, L("Permission:Create"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission2.AddChild(TestRoomCommissionTestItem.Update, L("Permission:Update"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission2.AddChild(TestRoomCommissionTestItem.Delete, L("Permission:Delete"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);


        var permission4 = myGroup.AddPermission(TestRoomCommissionSection.Default, L("Permission:TestRoomCommissionSection"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both);
        permission4.AddChild(TestRoomCommissionSection.Create, L("Permission:Create"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission4.AddChild(TestRoomCommissionSection.Update, L("Permission:Update"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission4.AddChild(TestRoomCommissionSection.Delete, L("Permission:Delete"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);

        var permission5 = myGroup.AddPermission(TestRoomCommissionContract.Default, L("Permission:TestRoomCommissionContract"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both);
        permission5.AddChild(TestRoomCommissionContract.Create, L("Permission:Create"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission5.AddChild(TestRoomCommissionContract.Update, L("Permission:Update"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);
        permission5.AddChild(TestRoomCommissionContract.Delete, L("Permission:Delete"), MultiTenancySides.Both | MultiTenancySides.Host | MultiTenancySides.Tenant);

        // Setting permissions are added only when the SettingUi provider has already defined its
        // Ics permission; otherwise this block is skipped.
        var permissionSetting = context.GetPermissionOrNull(SettingUiPermissions.Ics);
        if (permissionSetting is not null)
        {
            var stateChecker = new TestRoomGalsarioEnableSimpleStateChecker("Ics.TestRoomGalsario.EnableModule");

            // This parent gets no state checker of its own here; only the two children below are
            // gated.
            var r = permissionSetting.AddChild(TestRoomGalsarioPermissions.SettingUi.Default, L("Permission:TestRoomGalsario"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both);

            r.AddChild(TestRoomGalsarioPermissions.SettingUi.ShowBlendRecord, L("Permission:SettingShowBlendRecord"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both).StateCheckers.Add(stateChecker);
            r.AddChild(TestRoomGalsarioPermissions.SettingUi.ShowBlendRecordCement, L("Permission:SettingShowBlendRecordCement"), MultiTenancySides.Host | MultiTenancySides.Tenant | MultiTenancySides.Both).StateCheckers.Add(stateChecker);
        }
    }

    /// <summary>
    /// All display names come from this module's resource, so the keys must exist there.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<TestRoomGalsarioResource>(name);
    }
}
