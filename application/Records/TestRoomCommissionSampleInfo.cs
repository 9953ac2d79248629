using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 样品: one sample of a commission.
/// </summary>
public class TestRoomCommissionSampleInfo : FullAuditedEntity<Guid>
{
    /// <summary>
    /// 排序
    /// </summary>
    public int OrderNum { get; set; }

    /// <summary>
    /// 龄期组别
    /// </summary>
    public string AgeGroup { get; set; }

    /// <summary>
    /// 砌筑砂浆等级
    /// </summary>
    public string BreedGrade { get; set; }

    /// <summary>
    /// 水泥抗压强度等级
    /// </summary>
    public string CementStrengthLevel { get; set; }

    /// <summary>
    /// 稠度
    /// </summary>
    public string Consistency { get; set; }

    /// <summary>
    /// 生产日期
    /// </summary>
    public string DateManufacture { get; set; }

    /// <summary>
    /// 设计强度
    /// </summary>
    public string DesignLevel { get; set; }

    /// <summary>
    /// 构件部位
    /// </summary>
    public string EngineeringStructuralPart { get; set; }

    /// <summary>
    /// 出厂批号
    /// </summary>
    public string FactoryBatchNumber { get; set; }

    /// <summary>
    /// 炉号
    /// </summary>
    public string FurnaceNumber { get; set; }

    /// <summary>
    /// 养护方式
    /// </summary>
    public string MaintenanceMethod { get; set; }

    /// <summary>
    /// 配合比
    /// </summary>
    public string MixProportion { get; set; }

    /// <summary>
    /// 承压面长度
    /// </summary>
    public string PressureSurfaceLength { get; set; }

    /// <summary>
    /// 生产单位
    /// </summary>
    public string ProductionCompany { get; set; }

    /// <summary>
    /// 代表数量
    /// </summary>
    public string RepresentNumber { get; set; }

    /// <summary>
    /// 样品数量
    /// </summary>
    public string SampleAmount { get; set; }

    /// <summary>
    /// 样品标志
    /// </summary>
    public string SampleMark { get; set; }

    /// <summary>
    /// 样品名称
    /// </summary>
    public string SampleName { get; set; }

    /// <summary>
    /// 样品编号
    /// </summary>
    public string SampleNumber { get; set; }

    /// <summary>
    /// 样品规格
    /// </summary>
    public string SampleSpecifications { get; set; }

    /// <summary>
    /// 样品状态
    /// </summary>
    public string SampleType { get; set; }

    /// <summary>
    /// 砂细度模数
    /// </summary>
    public string SandFinenessDegree { get; set; }

    /// <summary>
    /// 坍落度
    /// </summary>
    public string Slump { get; set; }

    /// <summary>
    /// 石类型及粒径
    /// </summary>
    public string StoneTypeParticleSize { get; set; }

    /// <summary>
    /// 焊接方式
    /// </summary>
    public string WeldingMethod { get; set; }

    /// <summary>
    /// 尺寸
    /// </summary>
    public string Size { get; set; }

    /// <summary>
    /// 试验项目
    /// </summary>
    public List<TestRoomCommissionSampleInfoTestItem> TestItemList { get; set; }
}
