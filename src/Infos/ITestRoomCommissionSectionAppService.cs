/*
 * Declares the section service through ABP's ICrudAppService, which supplies get, paged list,
 * create, update and delete, all keyed by Guid. Single reads and list reads both return
 * TestRoomCommissionSectionDto. GetAllListAsync adds a read that takes no input and returns a
 * ListResultDto, which carries no total count.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;
public interface ITestRoomCommissionSectionAppService : ICrudAppService<
    TestRoomCommissionSectionDto,
    Guid,
    TestRoomCommissionSectionGetListInput,
    CreateTestRoomCommissionSectionDto,
    UpdateTestRoomCommissionSectionDto>,
    ICrudAppService<
        TestRoomCommissionSectionDto,
        TestRoomCommissionSectionDto,
        Guid,
        TestRoomCommissionSectionGetListInput,
        CreateTestRoomCommissionSectionDto,
        UpdateTestRoomCommissionSectionDto>
{
    Task<ListResultDto<TestRoomCommissionSectionDto>> GetAllListAsync();
}
