using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 分页请求
/// </summary>
[Serializable]
public class TestRoomCommissionSampleInfoGetListInput : PagedAndSortedResultRequestDto
{
}
