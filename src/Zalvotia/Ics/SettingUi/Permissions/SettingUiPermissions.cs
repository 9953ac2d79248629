/*
 * Permission names of the settings module, where Ics is the parent that other modules attach their
 * settings permissions to.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.SettingUi.Permissions;

public class SettingUiPermissions
{
    public const string GroupName = "SettingUi";

    public const string ShowSettingPage = "SettingUi.ShowSettingPage";
    
    public const string Ics = "SettingUi.Ics";

    /// <summary>
    /// Returns GroupName together with the two permission names.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(SettingUiPermissions));
            
    }
}
