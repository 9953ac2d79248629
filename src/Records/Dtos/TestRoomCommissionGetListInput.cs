using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 分页请求
/// </summary>
[Serializable]
public class TestRoomCommissionGetListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// 合同号
    /// </summary>
    public string ContractNumber { get; set; }

    /// <summary>
    /// 委托编号
    /// </summary>
    public string EntrustNumber { get; set; }

    /// <summary>
    /// 业务类型
    /// </summary>
    public TestRoomCommissionType? Type { get; set; }
}
