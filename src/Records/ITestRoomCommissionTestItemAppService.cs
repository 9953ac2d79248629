/*
 * Declares the test item service: the standard ABP CRUD operations keyed by Guid, with single
 * reads and list reads both returning TestRoomCommissionTestItemDto.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.TestRoomGalsario.Records;
public interface ITestRoomCommissionTestItemAppService : ICrudAppService<
    TestRoomCommissionTestItemDto,
    Guid,
    TestRoomCommissionTestItemGetListInput,
    CreateTestRoomCommissionTestItemDto,
    UpdateTestRoomCommissionTestItemDto>,
    ICrudAppService<
        TestRoomCommissionTestItemDto,
        TestRoomCommissionTestItemDto,
        Guid,
        TestRoomCommissionTestItemGetListInput,
        CreateTestRoomCommissionTestItemDto,
        UpdateTestRoomCommissionTestItemDto>
{
    /// <summary>
    /// Unlike the paged GetListAsync, this takes only a commission type and returns a
    /// ListResultDto, which carries no total count.
    /// </summary>
    Task<ListResultDto<TestRoomCommissionTestItemDto>> GetAllListAsync(TestRoomCommissionType type);
}
