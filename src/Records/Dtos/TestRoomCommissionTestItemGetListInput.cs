using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 分页请求
/// </summary>
[Serializable]
public class TestRoomCommissionTestItemGetListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// 强度类型
    /// </summary>
    public TestRoomCommissionType? Type { get; set; }

    /// <summary>
    /// 检测项目
    /// </summary>
    public string Name { get; set; }

}
