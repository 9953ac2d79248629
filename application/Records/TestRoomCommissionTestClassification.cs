using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 检验分类: one result row of a test item; ClassificationId is the test item's Id.
/// </summary>
public class TestRoomCommissionTestClassification : FullAuditedEntity<Guid>
{
    /// <summary>
    /// 分类
    /// </summary>
    public Guid ClassificationId { get; set; }

    /// <summary>
    /// 代号
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 达到设计等级
    /// </summary>
    public string AttainDesignLevel { get; set; }

    /// <summary>
    /// 平均检测结果
    /// </summary>
    public string AvgDetectionResult { get; set; }

    /// <summary>
    /// 系数
    /// </summary>
    public string Coefficient { get; set; }

    /// <summary>
    /// 检测结果
    /// </summary>
    public string DetectionResult { get; set; }

    /// <summary>
    /// 代表值
    /// </summary>
    public string RepresentativeValues { get; set; }

    /// <summary>
    /// 单项判定
    /// </summary>
    public string SingleItemJudgment { get; set; }

    /// <summary>
    /// 标准要求
    /// </summary>
    public string StandardRequirements { get; set; }

    /// <summary>
    /// 检测分类
    /// </summary>
    public string TestClassification { get; set; }
}
