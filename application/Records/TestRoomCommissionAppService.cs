using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Mapster;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Permissions;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Records;

/// <summary>
/// 委托单: commissions with their samples, test items and result rows; UpdateAsync replaces the tree
/// with the one given. The list filters by ContractNumber, EntrustNumber and Type, newest first
/// unless a sorting is given.
/// </summary>
public class TestRoomCommissionAppService : CrudAppService<
    TestRoomCommission,
    TestRoomCommissionDto,
    Guid,
    TestRoomCommissionGetListInput,
    CreateTestRoomCommissionDto,
    UpdateTestRoomCommissionDto>,
    ITestRoomCommissionAppService
{
    private readonly IRepository<TestRoomCommissionTestItem, Guid> _testItemRepository;

    public TestRoomCommissionAppService(
        IRepository<TestRoomCommission, Guid> repository,
        IRepository<TestRoomCommissionTestItem, Guid> testItemRepository,
        IPermissionChecker permissionChecker)
        : base(repository, permissionChecker)
    {
        _testItemRepository = testItemRepository;
        GetPolicyName = TestRoomGalsarioPermissions.TestRoomCommission.Default;
        GetListPolicyName = TestRoomGalsarioPermissions.TestRoomCommission.Default;
        CreatePolicyName = TestRoomGalsarioPermissions.TestRoomCommission.Create;
        UpdatePolicyName = TestRoomGalsarioPermissions.TestRoomCommission.Update;
        DeletePolicyName = TestRoomGalsarioPermissions.TestRoomCommission.Delete;
    }

    /// <summary>
    /// Gives the commission a report number ("BG", today, a 4-digit running number) unless it has one.
    /// </summary>
    public async Task<string> SubmitReportAsync(Guid id)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var commission = await Repository.GetAsync(id);
        if (commission.ReportNumber.IsNullOrWhiteSpace())
        {
            commission.ReportNumber = await GetNewNumberAsync(x => x.ReportNumber, "BG" + DateTime.Now.ToString("yyyyMMdd"), 4);
            await Repository.UpdateAsync(commission);
        }
        return commission.ReportNumber;
    }

    public async Task<TestRoomCommissionDto> UpdateReportAsync(Guid id, UpdateReportTestRoomCommissionDto input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var commission = await Repository.GetAsync(id);
        input.Adapt(commission);
        return MapToGetOutputDto(await Repository.UpdateAsync(commission));
    }

    /// <summary>
    /// The template holds the catalogue's test items of the type, in OrderNum order.
    /// </summary>
    public async Task<TestRoomCommissionDto> GetDefaultAsync(TestRoomCommissionType type)
    {
        await CheckPolicyAsync(GetPolicyName);
        var testItems = (await _testItemRepository.GetQueryableAsync())
            .Where(x => x.Type == type)
            .OrderBy(x => x.OrderNum)
            .Select(x => x.Name)
            .ToList();
        return new TestRoomCommissionDto { Type = type, TestItem = testItems };
    }

    /// <summary>
    /// Today (yyyyMMdd) and a 4-digit running number.
    /// </summary>
    public async Task<string> GetNewEntrustSerialNumberAsync()
    {
        await CheckPolicyAsync(GetPolicyName);
        return await GetNewNumberAsync(x => x.EntrustSerialNumber, DateTime.Now.ToString("yyyyMMdd"), 4);
    }

    /// <summary>
    /// The contract number, "-" and a 3-digit running number per contract.
    /// </summary>
    public async Task<string> GetNewEntrustNumberAsync(string contractNumber)
    {
        await CheckPolicyAsync(GetPolicyName);
        return await GetNewNumberAsync(x => x.EntrustNumber, contractNumber + "-", 3);
    }

    protected override async Task<IQueryable<TestRoomCommission>> CreateFilteredQueryAsync(TestRoomCommissionGetListInput input)
    {
        return (await Repository.GetQueryableAsync())
            .WhereIf(!input.ContractNumber.IsNullOrWhiteSpace(), x => x.ContractNumber.Contains(input.ContractNumber))
            .WhereIf(!input.EntrustNumber.IsNullOrWhiteSpace(), x => x.EntrustNumber.Contains(input.EntrustNumber))
            .WhereIf(input.Type.HasValue, x => x.Type == input.Type);
    }

    protected override IQueryable<TestRoomCommission> ApplyDefaultSorting(IQueryable<TestRoomCommission> query)
    {
        return query.OrderByDescending(x => x.CreationTime);
    }

    /// <summary>
    /// The prefix and a running number of the given digits, one more than the highest that a stored
    /// number with the prefix carries (1 when there is none).
    /// </summary>
    private async Task<string> GetNewNumberAsync(Expression<Func<TestRoomCommission, string>> number, string prefix, int digits)
    {
        var stored = (await Repository.GetQueryableAsync()).Select(number).Where(x => x.StartsWith(prefix)).ToList();
        var highest = stored.Select(x => int.TryParse(x.Substring(prefix.Length), out var running) ? running : 0).DefaultIfEmpty().Max();
        return prefix + (highest + 1).ToString("D" + digits);
    }
}
