using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 信息
/// </summary>
[Serializable]
public class TestRoomCommissionTestClassificationDto : FullAuditedEntityDto<Guid>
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
