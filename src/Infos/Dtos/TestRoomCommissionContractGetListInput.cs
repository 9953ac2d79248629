using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;

/// <summary>
/// 分页请求
/// </summary>
[Serializable]
public class TestRoomCommissionContractGetListInput : PagedAndSortedResultRequestDto
{
    
    /// <summary>
    /// 名称
    /// </summary>
    public string Filter { get; set; }
}
