/*
 * Declares the contract service through ABP's ICrudAppService, which supplies get, paged list,
 * create, update and delete, all keyed by Guid. Single reads and list reads both return
 * TestRoomCommissionContractDto. GetAllListAsync adds a read that takes no input and returns a
 * ListResultDto, which carries no total count.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;
public interface ITestRoomCommissionContractAppService : ICrudAppService<
    TestRoomCommissionContractDto,
    Guid,
    TestRoomCommissionContractGetListInput,
    CreateTestRoomCommissionContractDto,
    UpdateTestRoomCommissionContractDto>,
    ICrudAppService<
        TestRoomCommissionContractDto,
        TestRoomCommissionContractDto,
        Guid,
        TestRoomCommissionContractGetListInput,
        CreateTestRoomCommissionContractDto,
        UpdateTestRoomCommissionContractDto>
{
    Task<ListResultDto<TestRoomCommissionContractDto>> GetAllListAsync();
}
