using Zalvotia.Ics.TestRoomGalsario.Enums;
using System;

namespace Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

/// <summary>
/// 创建
/// </summary>
[Serializable]
public class CreateTestRoomCommissionDto : UpdateTestRoomCommissionDto
{
    /// <summary>
    /// 业务类型
    /// </summary>
    public TestRoomCommissionType Type { get; set; }

    /// <summary>
    /// 检测公司名称
    /// </summary>
    public string TestCompanyName { get; set; }

    /// <summary>
    /// 委托类别
    /// </summary>
    public string EntrustTitle { get; set; }

    /// <summary>
    /// 试块类别
    /// </summary>
    public string SampleTitle { get; set; }
}
