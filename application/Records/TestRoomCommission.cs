using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 委托单: a commission, stored and loaded with its samples, their test items and their result rows.
/// </summary>
public class TestRoomCommission : FullAuditedAggregateRoot<Guid>
{
    /// <summary>
    /// 受备方签字
    /// </summary>
    public string AcceptorSign { get; set; }

    /// <summary>
    /// 委托单位地址
    /// </summary>
    public string AgencyAddress { get; set; }

    /// <summary>
    /// 委托单位联系电话
    /// </summary>
    public string AgencyContactsPhone { get; set; }

    /// <summary>
    /// 委托单位
    /// </summary>
    public string ConstructionCompany { get; set; }

    /// <summary>
    /// 联系人电话
    /// </summary>
    public string ContactsPhone { get; set; }

    /// <summary>
    /// 合同号
    /// </summary>
    public string ContractNumber { get; set; }

    /// <summary>
    /// 业务类型
    /// </summary>
    public TestRoomCommissionType Type { get; set; }

    /// <summary>
    /// 检测公司名称
    /// </summary>
    public string TestCompanyName { get; set; }

    /// <summary>
    /// 数据类型
    /// </summary>
    public int DataType { get; set; }

    /// <summary>
    /// 检测后处置
    /// </summary>
    public string DisposalAfterInspection { get; set; }

    /// <summary>
    /// 委托公司
    /// </summary>
    public string EntrustCompany { get; set; }

    /// <summary>
    /// 委托类别
    /// </summary>
    public string EntrustTitle { get; set; }

    /// <summary>
    /// 委托日期
    /// </summary>
    public string EntrustDate { get; set; }

    /// <summary>
    /// 委托编号
    /// </summary>
    public string EntrustNumber { get; set; }

    /// <summary>
    /// 委托人
    /// </summary>
    public string EntrustPerson { get; set; }

    /// <summary>
    /// 委托流水号
    /// </summary>
    public string EntrustSerialNumber { get; set; }

    /// <summary>
    /// 判定标准
    /// </summary>
    public string JudgmentCriteria { get; set; }

    /// <summary>
    /// 砂浆类型
    /// </summary>
    public string MortarType { get; set; }

    /// <summary>
    /// 委托方承诺
    /// </summary>
    public string PrincipalPromise { get; set; }

    /// <summary>
    /// 工程名称
    /// </summary>
    public string ProjectName { get; set; }

    /// <summary>
    /// 工程编号
    /// </summary>
    public string ProjectNumber { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 报告编号
    /// </summary>
    public string ReportNumber { get; set; }

    /// <summary>
    /// 样品状态
    /// </summary>
    public string SampleStatus { get; set; }

    /// <summary>
    /// 取样数量
    /// </summary>
    public string SamplingCount { get; set; }

    /// <summary>
    /// 取样日期
    /// </summary>
    public string SamplingDate { get; set; }

    /// <summary>
    /// 取样地点
    /// </summary>
    public string SamplingLocation { get; set; }

    /// <summary>
    /// 试块类别
    /// </summary>
    public string SampleTitle { get; set; }

    /// <summary>
    /// 报告模板
    /// </summary>
    public string SectionKey { get; set; }

    /// <summary>
    /// 施工单位签字
    /// </summary>
    public string SubmissionSign { get; set; }

    /// <summary>
    /// 收文类别
    /// </summary>
    public string TestCategory { get; set; }

    /// <summary>
    /// 试验项目
    /// </summary>
    public List<string> TestItem { get; set; }

    /// <summary>
    /// 受备方承诺
    /// </summary>
    public string TesterPartyPromise { get; set; }

    /// <summary>
    /// 试验依据
    /// </summary>
    public string TestingBasis { get; set; }

    /// <summary>
    /// 见证单位
    /// </summary>
    public string WitnessCompany { get; set; }

    /// <summary>
    /// 见证人员
    /// </summary>
    public string WitnessPerson { get; set; }

    /// <summary>
    /// 见证单位签字
    /// </summary>
    public string WitnessSign { get; set; }

    /// <summary>
    /// 砂浆单位名称
    /// </summary>
    public string MortarCompanyName { get; set; }

    /// <summary>
    /// 试验日期
    /// </summary>
    public string TestDate { get; set; }

    /// <summary>
    /// 试验设备
    /// </summary>
    public string TestEquipment { get; set; }

    /// <summary>
    /// 发布时间
    /// </summary>
    public string IssuanceDate { get; set; }

    /// <summary>
    /// 试验结论
    /// </summary>
    public string TestConclusion { get; set; }

    /// <summary>
    /// 试验室样品
    /// </summary>
    public List<TestRoomCommissionSampleInfo> SampleInfoList { get; set; }

    /// <summary>
    /// 文件附件上传路径
    /// </summary>
    public string FilePath { get; set; }

    /// <summary>
    /// 文件附件上传名称
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    /// 文件报告上传路径
    /// </summary>
    public string ReportFilePath { get; set; }

    /// <summary>
    /// 文件报告上传名称
    /// </summary>
    public string ReportFileName { get; set; }
}
