/*
 * Holds the permission name constants that the definition provider registers, with one nested
 * class per managed area, plus GetAll for listing them.
 */
using Zalvotia.Ics.SettingUi.Permissions;
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.TestRoomGalsario.Permissions;

public class TestRoomGalsarioPermissions
{
    public const string GroupName = "TestRoomGalsario";

    /// <summary>
    /// 委托单
    /// </summary>
    public class TestRoomCommission
    {
        /// <summary>
        /// Names are built by concatenation, e.g. "TestRoomGalsario.TestRoomCommission.Create";
        /// renaming a part changes names already granted in storage.
        /// </summary>
        public const string Default = GroupName + ".TestRoomCommission";
        /// <summary>
        /// Child names extend Default, for example TestRoomGalsario.TestRoomCommission.Update, and
        /// Define registers them as children of the Default permission.
        /// </summary>
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }

    /// <summary>
    /// 检测项目
    /// </summary>
    public class TestRoomCommissionTestItem
    {
        public const string Default = GroupName + ".TestRoomCommissionTestItem";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }
   
    /// <summary>
    /// 工段管理
    /// </summary>
    public class TestRoomCommissionSection
    {
        public const string Default = GroupName + ".TestRoomCommissionSection";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";

    }


    
    /// <summary>
    /// 设置
    /// </summary>
    public class SettingUi
    {
        /// <summary>
        /// Built on the settings module's Ics name rather than GroupName, giving
        /// SettingUi.Ics.TestRoomCommission and children such as
        /// SettingUi.Ics.TestRoomCommission.ShowBlendRecord.
        /// </summary>
        public const string Default = SettingUiPermissions.Ics + ".TestRoomCommission";
        public const string ShowBlendRecord = Default + ".ShowBlendRecord";
        public const string ShowBlendRecordCement = Default + ".ShowBlendRecordCement";

    }

    /// <summary>
    /// 合同管理
    /// </summary>
    public class TestRoomCommissionContract
    {
        public const string Default = GroupName + ".TestRoomCommissionContract";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";

    }

    /// <summary>
    /// Collects every public constant of this class and its nested classes by reflection, so the
    /// result also contains GroupName itself alongside the permission names.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(TestRoomGalsarioPermissions));

    }
}
