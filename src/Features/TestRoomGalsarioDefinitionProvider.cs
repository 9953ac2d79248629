/*
 * Registers this module's feature definitions with ABP's feature system, which calls Define to
 * collect them.
 */
using Zalvotia.Ics.TestRoomGalsario.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.TestRoomGalsario.Features;

public class TestRoomGalsarioDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        // Every feature of this module sits under one group, named by
        // TestRoomGalsarioFeatures.GroupName.
        var group = context.AddGroup(TestRoomGalsarioFeatures.GroupName, L("TestRoomGalsario"));
        // Adds a toggle feature whose default is the string "False", so the module stays off until
        // enabled. The two trailing true arguments make it visible to clients and available to the
        // host.
        group.AddFeature(TestRoomGalsarioFeatures.EnableModule, false.ToString(), L("Feature:EnableModule"), L("Feature:EnableModuleDescription"), new ToggleStringValueType(), true, true);
    }

    /// <summary>
    /// Builds display text looked up in TestRoomGalsarioResource.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<TestRoomGalsarioResource>(name);
    }
}
