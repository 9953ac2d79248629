using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;
/// <summary>
/// 更新
/// </summary>
[Serializable]
public class UpdateTestRoomCommissionTestItemDto 
{
    /// <summary>
    /// 强度类型
    /// </summary>
    public TestRoomCommissionType Type { get; set; }

    /// <summary>
    /// 检测项目
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int OrderNum { get; set; }
}
