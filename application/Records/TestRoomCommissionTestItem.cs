using System;
using Volo.Abp.Domain.Entities.Auditing;
using Zalvotia.Ics.TestRoomGalsario.Enums;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 检测项目: one test item of the catalogue of a commission type.
/// </summary>
public class TestRoomCommissionTestItem : FullAuditedAggregateRoot<Guid>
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
