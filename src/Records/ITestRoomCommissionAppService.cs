/*
 * Declares the commission record service: the standard ABP CRUD operations keyed by Guid, plus
 * operations for reports, defaults and numbering. Reports are updated by id with their own input
 * type and submitted by id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.TestRoomGalsario.Records;
public interface ITestRoomCommissionAppService : ICrudAppService<
    TestRoomCommissionDto,
    Guid,
    TestRoomCommissionGetListInput,
    CreateTestRoomCommissionDto,
    UpdateTestRoomCommissionDto>,
    ICrudAppService<
        TestRoomCommissionDto,
        TestRoomCommissionDto,
        Guid,
        TestRoomCommissionGetListInput,
        CreateTestRoomCommissionDto,
        UpdateTestRoomCommissionDto>
{
    /// <summary>
    /// Submits the report for the given commission id and returns a string result instead of a DTO.
    /// </summary>
    Task<string> SubmitReportAsync(Guid id);

    Task<TestRoomCommissionDto> UpdateReportAsync(Guid id, UpdateReportTestRoomCommissionDto input);

    /// <summary>
    /// Returns a commission DTO chosen by TestRoomCommissionType rather than by id.
    /// </summary>
    Task<TestRoomCommissionDto> GetDefaultAsync(TestRoomCommissionType type);

    /// <summary>
    /// 委托单编号生成
    /// </summary>
    Task<string> GetNewEntrustSerialNumberAsync();

    /// <summary>
    /// 试验委托单编号生成
    /// </summary>
    Task<string> GetNewEntrustNumberAsync(string contractNumber);
}
