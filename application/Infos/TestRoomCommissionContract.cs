using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;

/// <summary>
/// 合同
/// </summary>
public class TestRoomCommissionContract : FullAuditedAggregateRoot<Guid>
{
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 代号
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int OrderNum { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
}
