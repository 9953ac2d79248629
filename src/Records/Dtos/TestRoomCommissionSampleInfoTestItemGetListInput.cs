using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 分页请求
/// </summary>
[Serializable]
public class TestRoomCommissionSampleInfoTestItemGetListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// 试验项目名称
    /// </summary>
    [DisplayName("TestRoomCommissionSampleInfoTestItemTestItemName")]
    public string TestItemName { get; set; }
}
