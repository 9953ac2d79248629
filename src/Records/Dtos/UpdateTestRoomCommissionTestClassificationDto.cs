using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 更新
/// </summary>
[Serializable]
public class UpdateTestRoomCommissionTestClassificationDto
{
    /// <summary>
    /// 分类主键
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationClassificationId")]
    public Guid ClassificationId { get; set; }

    /// <summary>
    /// 代号
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 达到设计等级
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationAttainDesignLevel")]
    public string AttainDesignLevel { get; set; }

    /// <summary>
    /// 平均检测结果
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationAvgDetectionResult")]
    public string AvgDetectionResult { get; set; }

    /// <summary>
    /// 系数
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationCoefficient")]
    public string Coefficient { get; set; }

    /// <summary>
    /// 检测结果
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationDetectionResult")]
    public string DetectionResult { get; set; }

    /// <summary>
    /// 代表值
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationRepresentativeValues")]
    public string RepresentativeValues { get; set; }

    /// <summary>
    /// 单项判定
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationSingleItemJudgment")]
    public string SingleItemJudgment { get; set; }

    /// <summary>
    /// 标准要求
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationStandardRequirements")]
    public string StandardRequirements { get; set; }

    /// <summary>
    /// 检测分类
    /// </summary>
    [DisplayName("TestRoomCommissionTestClassificationTestClassification")]
    public string TestClassification { get; set; }
}
