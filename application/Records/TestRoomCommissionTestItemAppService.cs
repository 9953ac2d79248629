/*
 * Serves the catalogue of test items through ABP's generic CRUD service, with permissions, an
 * optional Type and Name filter and an OrderNum default order. GetAllListAsync returns the whole
 * catalogue of one type in that order without paging. The commission service reads the same table
 * to build its default test-item list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Permissions;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 检测项目: the catalogue of test items per commission type. The list filters by Type and Name;
/// lists are in OrderNum order unless a sorting is given.
/// </summary>
public class TestRoomCommissionTestItemAppService : CrudAppService<
    TestRoomCommissionTestItem,
    TestRoomCommissionTestItemDto,
    Guid,
    TestRoomCommissionTestItemGetListInput,
    CreateTestRoomCommissionTestItemDto,
    UpdateTestRoomCommissionTestItemDto>,
    ITestRoomCommissionTestItemAppService
{
    public TestRoomCommissionTestItemAppService(IRepository<TestRoomCommissionTestItem, Guid> repository, IPermissionChecker permissionChecker)
        : base(repository, permissionChecker)
    {
        GetPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionTestItem.Default;
        GetListPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionTestItem.Default;
        CreatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionTestItem.Create;
        UpdatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionTestItem.Update;
        DeletePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionTestItem.Delete;
    }

    /// <summary>
    /// Unlike the paged list, this always filters by type, because the type is a required argument.
    /// </summary>
    public async Task<ListResultDto<TestRoomCommissionTestItemDto>> GetAllListAsync(TestRoomCommissionType type)
    {
        await CheckPolicyAsync(GetListPolicyName);
        // Filtering comes before sorting, so only items of the given type are ordered; a type with
        // no items gives an empty list.
        var testItems = ApplyDefaultSorting((await Repository.GetQueryableAsync()).Where(x => x.Type == type)).ToList();
        return new ListResultDto<TestRoomCommissionTestItemDto>(testItems.Select(MapToGetOutputDto).ToList());
    }

    protected override async Task<IQueryable<TestRoomCommissionTestItem>> CreateFilteredQueryAsync(TestRoomCommissionTestItemGetListInput input)
    {
        // Type is nullable: without a value the Type condition is skipped, and with one only exact
        // matches remain. A non-blank Name adds a substring match on top.
        return (await Repository.GetQueryableAsync())
            .WhereIf(input.Type.HasValue, x => x.Type == input.Type)
            .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name));
    }

    protected override IQueryable<TestRoomCommissionTestItem> ApplyDefaultSorting(IQueryable<TestRoomCommissionTestItem> query)
    {
        return query.OrderBy(x => x.OrderNum);
    }
}
