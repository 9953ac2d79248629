using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
/// <summary>
/// 创建
/// </summary>
[Serializable]
public class CreateTestRoomCommissionSectionDto 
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
