/*
 * Names that identify this module's remote service; RemoteServiceName equals the permission
 * GroupName.
 */
namespace Zalvotia.Ics.TestRoomGalsario;

public class TestRoomGalsarioRemoteServiceConsts
{
    public const string RemoteServiceName = "TestRoomGalsario";

    public const string ModuleName = "testRoomGalsario";
}
