using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 试验项目: one test item of a sample; InfoId is the sample's Id.
/// </summary>
public class TestRoomCommissionSampleInfoTestItem : FullAuditedEntity<Guid>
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
    public List<TestRoomCommissionTestClassification> TestClassificationList { get; set; }
}
