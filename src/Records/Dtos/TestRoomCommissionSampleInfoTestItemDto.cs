using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 信息
/// </summary>
[Serializable]
public class TestRoomCommissionSampleInfoTestItemDto : FullAuditedEntityDto<Guid>
{
    /// <summary>
    /// InfoId
    /// </summary>
    public Guid InfoId { get; set; }

    /// <summary>
    /// 试验项目代号
    /// </summary>
    public string TestItemCode { get; set; }

    /// <summary>
    /// 试验项目名称
    /// </summary>
    public string TestItemName { get; set; }

    /// <summary>
    /// 检验分类
    /// </summary>
    public List<TestRoomCommissionTestClassificationDto> TestClassificationList { get; set; }
}
