/*
 * Checks the module's definitions as the ABP definition managers see them. The contracts module
 * loads the domain-shared module and defines one toggle feature, off by default, and a permission
 * group whose every entry is enabled only while that feature is on. SettingUiTestModule adds the
 * settings-page module so that the module's settings-page permissions appear beneath it, with only
 * their children tied to the feature. The last test compares the static name lists with the
 * defined names and resolves every display name through the localizer.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.SimpleStateChecking;
using Volo.Abp.Validation.StringValues;
using Xunit;
using Zalvotia.Ics.SettingUi;
using Zalvotia.Ics.SettingUi.Permissions;
using Zalvotia.Ics.TestRoomGalsario.Features;
using Zalvotia.Ics.TestRoomGalsario.Permissions;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Pulls the SettingUi module in beside the contracts module; without it the settings-page
/// permissions are not defined at all.
/// </summary>
[DependsOn(typeof(SettingUiModule), typeof(TestRoomGalsarioApplicationContractsModule))]
public class SettingUiTestModule : AbpModule
{
}

/// <summary>
/// The module starts, and its feature, permissions, name lists and texts are defined.
/// </summary>
public class DefinitionTests
{
    [Fact]
    public async Task The_contracts_module_starts_with_the_domain_shared_module_and_stops()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationContractsModule>(false);

        Assert.Contains(application.Modules, module => module.Type == typeof(TestRoomGalsarioDomainSharedModule));
        // Shutting down before disposal checks that the modules stop without error.
        await application.ShutdownAsync();
    }

    [Fact]
    public async Task The_feature_is_a_toggle_off_by_default_that_configuration_turns_on()
    {
        using var off = await TestApplication.StartAsync<TestRoomGalsarioApplicationContractsModule>(false);
        var group = (await off.ServiceProvider.GetRequiredService<IFeatureDefinitionManager>().GetGroupsAsync())
            .Single(g => g.Name == TestRoomGalsarioFeatures.GroupName);
        var feature = Assert.Single(group.Features);
        Assert.Equal(TestRoomGalsarioFeatures.EnableModule, feature.Name);
        // The default is the string "False" and the value type is a toggle, so the feature reads
        // as disabled until configuration sets it.
        Assert.Equal("False", feature.DefaultValue);
        Assert.IsType<ToggleStringValueType>(feature.ValueType);
        Assert.False(await off.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(TestRoomGalsarioFeatures.EnableModule));

        // The same configuration key that TestApplication sets when asked for true is what turns
        // the feature on here.
        using var on = await TestApplication.StartAsync<TestRoomGalsarioApplicationContractsModule>(true);
        Assert.True(await on.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(TestRoomGalsarioFeatures.EnableModule));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Every_permission_of_the_group_follows_the_feature(bool enableModule)
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationContractsModule>(enableModule);
        var group = (await application.ServiceProvider.GetRequiredService<IPermissionDefinitionManager>().GetGroupsAsync())
            .Single(g => g.Name == TestRoomGalsarioPermissions.GroupName);
        var stateCheckerManager = application.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();

        var permissions = group.GetPermissionsWithChildren();
        // The group holds sixteen permissions counting children, and each one's enabled state must
        // equal the feature's.
        Assert.Equal(16, permissions.Count);
        foreach (var permission in permissions)
        {
            Assert.Equal(enableModule, await stateCheckerManager.IsEnabledAsync(permission));
        }
    }

    [Fact]
    public async Task Settings_page_permissions_exist_only_beside_the_SettingUi_module_and_only_the_children_follow_the_feature()
    {
        using (var alone = await TestApplication.StartAsync<TestRoomGalsarioApplicationContractsModule>(true))
        {
            var groups = await alone.ServiceProvider.GetRequiredService<IPermissionDefinitionManager>().GetGroupsAsync();
            // Without SettingUi, nothing under its Ics permission name exists, even with the
            // feature on.
            Assert.DoesNotContain(groups.SelectMany(g => g.GetPermissionsWithChildren()), p => p.Name.StartsWith(SettingUiPermissions.Ics));
        }

        // The feature is off here, so an enabled parent with both children disabled shows that
        // only the children carry the feature check.
        using var application = await TestApplication.StartAsync<SettingUiTestModule>(false);
        var definitions = application.ServiceProvider.GetRequiredService<IPermissionDefinitionManager>();
        var stateCheckerManager = application.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
        var parent = await definitions.GetOrNullAsync(TestRoomGalsarioPermissions.SettingUi.Default);
        // The settings-page parent hangs under SettingUi's Ics permission.
        Assert.Equal(SettingUiPermissions.Ics, parent!.Parent!.Name);
        Assert.Equal(
            new[] { TestRoomGalsarioPermissions.SettingUi.ShowBlendRecord, TestRoomGalsarioPermissions.SettingUi.ShowBlendRecordCement },
            parent.Children.Select(c => c.Name));
        Assert.True(await stateCheckerManager.IsEnabledAsync(parent));
        foreach (var child in parent.Children)
        {
            Assert.False(await stateCheckerManager.IsEnabledAsync(child));
        }
    }

    [Fact]
    public async Task The_name_lists_hold_the_defined_names_and_every_display_name_has_a_text()
    {
        // GetAll returns the group name first, then the feature name.
        Assert.Equal(new[] { TestRoomGalsarioFeatures.GroupName, TestRoomGalsarioFeatures.EnableModule }, TestRoomGalsarioFeatures.GetAll());
        Assert.Equal(new[] { SettingUiPermissions.GroupName, SettingUiPermissions.ShowSettingPage, SettingUiPermissions.Ics }, SettingUiPermissions.GetAll());

        using var application = await TestApplication.StartAsync<SettingUiTestModule>(false);
        var permissionGroups = await application.ServiceProvider.GetRequiredService<IPermissionDefinitionManager>().GetGroupsAsync();
        var permissions = permissionGroups.SelectMany(g => g.GetPermissionsWithChildren()).ToList();
        // Every defined permission outside SettingUi's own names must appear in
        // TestRoomGalsarioPermissions.GetAll (minus its group name), and the other way round. Both
        // sides are sorted, so only membership counts.
        var permissionNames = TestRoomGalsarioPermissions.GetAll().Where(name => name != TestRoomGalsarioPermissions.GroupName);
        Assert.Equal(permissions.Select(p => p.Name).Where(name => !SettingUiPermissions.GetAll().Contains(name)).OrderBy(n => n), permissionNames.OrderBy(n => n));

        // Single asserts that exactly one feature group and one feature are defined in this
        // application.
        var featureGroup = (await application.ServiceProvider.GetRequiredService<IFeatureDefinitionManager>().GetGroupsAsync()).Single();
        var feature = featureGroup.Features.Single();
        // Gathers the display names of the module's permissions, including its settings-page ones,
        // plus the group's display name and the feature group's and the feature's name and
        // description.
        var displayNames = permissions.Where(p => p.Name.Contains(TestRoomGalsarioPermissions.GroupName) || p.Name.StartsWith(TestRoomGalsarioPermissions.SettingUi.Default))
            .Select(p => p.DisplayName)
            .Append(permissionGroups.Single(g => g.Name == TestRoomGalsarioPermissions.GroupName).DisplayName)
            .Append(featureGroup.DisplayName).Append(feature.DisplayName).Append(feature.Description);
        var localizerFactory = application.ServiceProvider.GetRequiredService<IStringLocalizerFactory>();
        foreach (var displayName in displayNames)
        {
            // Each text must resolve in its resource; the localizable string's own name is the
            // failure message.
            Assert.False(displayName!.Localize(localizerFactory).ResourceNotFound, displayName.Name);
        }
    }
}
