using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 报告更新
/// </summary>
[Serializable]
public class UpdateReportTestRoomCommissionDto
{
    /// <summary>
    /// 施工单位签字
    /// </summary>
    public string SubmissionSign { get; set; }

    /// <summary>
    /// 试验日期
    /// </summary>
    public string TestDate { get; set; }

    /// <summary>
    /// 发布时间
    /// </summary>
    public string IssuanceDate { get; set; }

    /// <summary>
    /// 试验结论
    /// </summary>
    public string TestConclusion { get; set; }

    /// <summary>
    /// 试验设备
    /// </summary>
    public string TestEquipment { get; set; }
    /// <summary>
    /// 文件报告上传路径
    /// </summary>
    public string ReportFilePath { get; set; }

    /// <summary>
    ///  文件报告上传名称
    /// </summary>
    public string ReportFileName { get; set; }

}
