namespace Zalvotia.Ics.TestRoomGalsario.Enums;

/// <summary>
/// 业务类型: the kind of test that a commission, and a catalogue test item, belongs to.
/// </summary>
public enum TestRoomCommissionType
{
    /// <summary>
    /// 混凝土
    /// </summary>
    Concrete = 1,

    /// <summary>
    /// 砂浆
    /// </summary>
    Mortar = 2,

    /// <summary>
    /// 钢筋
    /// </summary>
    Rebar = 3,

    /// <summary>
    /// 钢筋焊接
    /// </summary>
    Welding = 4
}
