/*
 * Serves section records through ABP's generic CRUD service and supplies only permissions, the
 * list filter and the default order. GetAllListAsync returns every section in that order with no
 * paging or filter.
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
/// 工段管理. The list filters by Name and Code; lists are in OrderNum order unless a sorting is given.
/// </summary>
public class TestRoomCommissionSectionAppService : CrudAppService<
    TestRoomCommissionSection,
    TestRoomCommissionSectionDto,
    Guid,
    TestRoomCommissionSectionGetListInput,
    CreateTestRoomCommissionSectionDto,
    UpdateTestRoomCommissionSectionDto>,
    ITestRoomCommissionSectionAppService
{
    public TestRoomCommissionSectionAppService(IRepository<TestRoomCommissionSection, Guid> repository, IPermissionChecker permissionChecker)
        : base(repository, permissionChecker)
    {
        // Get and GetList share the Default permission; create, update and delete each have their
        // own.
        GetPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionSection.Default;
        GetListPolicyName = TestRoomGalsarioPermissions.TestRoomCommissionSection.Default;
        CreatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionSection.Create;
        UpdatePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionSection.Update;
        DeletePolicyName = TestRoomGalsarioPermissions.TestRoomCommissionSection.Delete;
    }

    public async Task<ListResultDto<TestRoomCommissionSectionDto>> GetAllListAsync()
    {
        // Checked here because this is not one of the base class's own CRUD methods.
        await CheckPolicyAsync(GetListPolicyName);
        var sections = ApplyDefaultSorting(await Repository.GetQueryableAsync()).ToList();
        return new ListResultDto<TestRoomCommissionSectionDto>(sections.Select(MapToGetOutputDto).ToList());
    }

    protected override async Task<IQueryable<TestRoomCommissionSection>> CreateFilteredQueryAsync(TestRoomCommissionSectionGetListInput input)
    {
        // Each non-blank input adds its own substring condition, and the two are ANDed. For
        // example, Name "A" with Code "S1" keeps only sections whose Name contains A and whose
        // Code contains S1, while a blank Code leaves only the Name test.
        return (await Repository.GetQueryableAsync())
            .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name))
            .WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code));
    }

    protected override IQueryable<TestRoomCommissionSection> ApplyDefaultSorting(IQueryable<TestRoomCommissionSection> query)
    {
        // Rows with equal OrderNum come back in no defined order.
        return query.OrderBy(x => x.OrderNum);
    }
}
