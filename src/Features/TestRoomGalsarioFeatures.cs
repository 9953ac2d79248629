/*
 * Holds the module's feature name constants. GetAll collects every public constant by reflection,
 * so it returns the group name alongside EnableModule.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.TestRoomGalsario.Features;

public class TestRoomGalsarioFeatures
{
    public const string GroupName = "Ics.TestRoomGalsario";

    public const string EnableModule = "Ics.TestRoomGalsario.EnableModule";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(TestRoomGalsarioFeatures));
    }
}
