/*
 * Serves contract records through ABP's generic CRUD service. The base class runs get, list,
 * create, update and delete, and this class only sets their permissions, the list filter and the
 * default order. GetAllListAsync reuses the same default order to return every contract without
 * paging or filtering.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
using Zalvotia.Ics.TestRoomGalsario.Permissions;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;

/// <summary>
/// 合同管理. The list's Filter matches the contract's Name; lists are in OrderNum order unless a
/// sorting is given.
/// </summary>
public class TestRoomCommissionContractAppService : CrudAppService<
    TestRoomCommissionContract,
    TestRoomCommissionContractDto,
    Guid,
    TestRoomCommissionContractGetListInput,
    CreateTestRoomCommissionContractDto,
    UpdateTestRoomCommissionContractDto>,
    ITestRoomCommissionContractAppService
{
    public TestRoomCommissionContractAppService(IRepository<TestRoomCommissionContract, Guid> repository, IPermissionChecker permissionChecker)
        : base(repository, permissionChecker)
    {
        // Reading one contract and reading the list need the same Default permission.
        GetPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionContract.Default;
        GetListPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionContract.Default;
        CreatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionContract.Create;
        UpdatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionContract.Update;
        DeletePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionContract.Delete;
    }

    public async Task<ListResultDto<TestRoomCommissionContractDto>> GetAllListAsync()
    {
        // GetAllListAsync is not a base CRUD method, so it checks the list permission itself.
        await CheckPolicyAsync(GetListPolicyName);
        // The whole table is materialized; on an empty table the result is an empty list.
        var contracts = ApplyDefaultSorting(await Repository.GetQueryableAsync()).ToList();
        return new ListResultDto<TestRoomCommissionContractDto>(contracts.Select(MapToGetOutputDto).ToList());
    }

    protected override async Task<IQueryable<TestRoomCommissionContract>> CreateFilteredQueryAsync(TestRoomCommissionContractGetListInput input)
    {
        // WhereIf adds the Name condition only when Filter has a non-blank value, so a null or
        // whitespace Filter returns all contracts.
        return (await Repository.GetQueryableAsync())
            .WhereIf(!input.Filter.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Filter));
    }

    protected override IQueryable<TestRoomCommissionContract> ApplyDefaultSorting(IQueryable<TestRoomCommissionContract> query)
    {
        return query.OrderBy(x => x.OrderNum);
    }
}
