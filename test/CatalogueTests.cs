/*
 * Exercises the contract, section and test-item services, each against a fresh application with
 * its own SQLite database, plus one case with the feature left off. Each test creates rows, then
 * checks reads, filters, paging and the order of the full lists, which follows OrderNum rather
 * than creation order.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Xunit;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Infos;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
using Zalvotia.Ics.TestRoomGalsario.Records;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Contracts, sections and the test-item catalogue, and the feature gate in front of them.
/// </summary>
public class CatalogueTests
{
    [Fact]
    public async Task Contracts_are_created_read_updated_listed_and_deleted()
    {
        // Passing true turns the module's feature on through configuration; without it every call
        // is refused, as the last test shows.
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionContractAppService>();
        var second = await service.CreateAsync(new CreateTestRoomCommissionContractDto { Name = "二号合同", Code = "HT-2", OrderNum = 2 });
        // The contracts are created in the reverse of their OrderNum, so the full list below can
        // only come out first-then-second if it is sorted by OrderNum.
        var first = await service.CreateAsync(new CreateTestRoomCommissionContractDto { Name = "一号合同", Code = "HT-1", OrderNum = 1 });

        Assert.Equal("HT-1", (await service.GetAsync(first.Id)).Code);
        await service.UpdateAsync(second.Id, new UpdateTestRoomCommissionContractDto { Name = "二号合同补充", Code = "HT-2", OrderNum = 2, Remark = "补充" });
        Assert.Equal("补充", (await service.GetAsync(second.Id)).Remark);

        // Only the updated contract holds "补充", in both its name and its remark, so exactly one of
        // the two matches.
        var page = await service.GetListAsync(new TestRoomCommissionContractGetListInput { Filter = "补充" });
        Assert.Equal(1, page.TotalCount);
        Assert.Equal(second.Id, Assert.Single(page.Items).Id);
        Assert.Equal(new[] { first.Id, second.Id }, (await service.GetAllListAsync()).Items.Select(c => c.Id));

        await service.DeleteAsync(first.Id);
        // After deletion a read throws instead of returning null.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => service.GetAsync(first.Id));
    }

    [Fact]
    public async Task Sections_filter_by_name_and_code_and_page_by_the_given_sorting()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionSectionAppService>();
        await service.CreateAsync(new CreateTestRoomCommissionSectionDto { Name = "桥梁工段", Code = "QL", OrderNum = 3 });
        await service.CreateAsync(new CreateTestRoomCommissionSectionDto { Name = "路基工段", Code = "LJ-1", OrderNum = 1 });
        await service.CreateAsync(new CreateTestRoomCommissionSectionDto { Name = "路基二段", Code = "LJ-2", OrderNum = 2 });

        // Only the first two names share the fragment "路基", so QL drops out.
        Assert.Equal(new[] { "LJ-1", "LJ-2" }, (await service.GetListAsync(new TestRoomCommissionSectionGetListInput { Name = "路基" })).Items.Select(s => s.Code));
        // The name and code filters combine: of the two name matches, only LJ-2 has "2" in its
        // code.
        Assert.Equal("路基二段", Assert.Single((await service.GetListAsync(new TestRoomCommissionSectionGetListInput { Name = "路基", Code = "2" })).Items).Name);
        // Sorting by OrderNum descending gives QL (3), LJ-2 (2), LJ-1 (1); skipping one and taking
        // one leaves LJ-2, while TotalCount still counts all three rows before paging.
        var page = await service.GetListAsync(new TestRoomCommissionSectionGetListInput { Sorting = "OrderNum desc", SkipCount = 1, MaxResultCount = 1 });
        Assert.Equal(3, page.TotalCount);
        Assert.Equal("LJ-2", Assert.Single(page.Items).Code);
        // QL was created first yet comes last, so the full list follows OrderNum 1, 2, 3.
        Assert.Equal(new[] { "LJ-1", "LJ-2", "QL" }, (await service.GetAllListAsync()).Items.Select(s => s.Code));
    }

    [Fact]
    public async Task The_catalogue_lists_the_test_items_of_one_type_in_order()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionTestItemAppService>();
        await service.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Concrete, Name = "抗渗", OrderNum = 2 });
        await service.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Concrete, Name = "抗压强度", OrderNum = 1 });
        await service.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Mortar, Name = "抗压强度", OrderNum = 0 });

        // The mortar item with OrderNum 0 would sort first if the type were ignored; the two
        // concrete items come back as OrderNum 1, then 2.
        Assert.Equal(new[] { "抗压强度", "抗渗" }, (await service.GetAllListAsync(TestRoomCommissionType.Concrete)).Items.Select(t => t.Name));
        // The mortar item has the same name, so it is the type filter that leaves a single match.
        var page = await service.GetListAsync(new TestRoomCommissionTestItemGetListInput { Type = TestRoomCommissionType.Concrete, Name = "抗压" });
        Assert.Equal(TestRoomCommissionType.Concrete, Assert.Single(page.Items).Type);
    }

    [Fact]
    public async Task With_the_feature_off_a_call_is_refused()
    {
        // With false the feature keeps its default, which is off.
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(false);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionContractAppService>();

        // The refused call surfaces as an authorization exception, not as a validation or
        // not-found error.
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => service.CreateAsync(new CreateTestRoomCommissionContractDto { Name = "合同" }));
    }
}
