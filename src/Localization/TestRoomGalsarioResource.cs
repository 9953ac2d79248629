namespace Zalvotia.Ics.TestRoomGalsario.Localization;

/// <summary>
/// The module's localization resource; its texts are the embedded Localization/TestRoomGalsario/*.json.
/// </summary>
public class TestRoomGalsarioResource
{

}
