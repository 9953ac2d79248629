/*
 * Drives the commission service through whole records: a commission owns a tree of samples, their
 * test items and one classification row per detection result, and the tree is stored, read,
 * replaced and deleted as one unit. Further tests cover the report fields and the report number
 * fixed at first submission, the default template built from the test-item catalogue, the daily
 * serial and per-contract entrust numbers, and byte storage by file name. Each test starts its own
 * application, so numbering starts from an empty database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Xunit;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Infos;
using Zalvotia.Ics.TestRoomGalsario.Records;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// Commissions with their tree, the report, the template and numbers, and stored files.
/// Reads go through a new scope, so that they come from the database.
/// </summary>
public class CommissionTests
{
    /// <summary>
    /// Builds one sample holding a single test item, with one classification row for each result
    /// string.
    /// </summary>
    private static CreateUpdateTestRoomCommissionSampleInfoDto Sample(string sampleNumber, string testItemName, params string[] results)
    {
        return new CreateUpdateTestRoomCommissionSampleInfoDto
        {
            SampleNumber = sampleNumber,
            TestItemList = new List<CreateUpdateTestRoomCommissionSampleInfoTestItemDto>
            {
                new()
                {
                    TestItemName = testItemName,
                    TestClassificationList = results.Select(r => new CreateTestRoomCommissionTestClassificationDto { DetectionResult = r }).ToList()
                }
            }
        };
    }

    private static Task<TestRoomCommissionDto> ReadAsync(IAbpApplication application, Guid id)
    {
        using var scope = application.ServiceProvider.CreateScope();
        return scope.ServiceProvider.GetRequiredService<ITestRoomCommissionAppService>().GetAsync(id);
    }

    [Fact]
    public async Task A_commission_is_stored_read_replaced_listed_and_deleted_as_a_whole_tree()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionAppService>();
        // S1 carries two results and S2 one, so three classification rows are stored under this
        // commission.
        var created = await service.CreateAsync(new CreateTestRoomCommissionDto
        {
            Type = TestRoomCommissionType.Concrete,
            ContractNumber = "HT-1",
            EntrustNumber = "HT-1-001",
            TestItem = new List<string> { "抗压强度" },
            SampleInfoList = new List<CreateUpdateTestRoomCommissionSampleInfoDto> { Sample("S1", "抗压强度", "30.1", "31.2"), Sample("S2", "抗压强度", "29.8") }
        });
        // A second commission of another type and contract gives the list filters something to
        // exclude.
        await service.CreateAsync(new CreateTestRoomCommissionDto { Type = TestRoomCommissionType.Mortar, ContractNumber = "HT-2", EntrustNumber = "HT-2-001" });

        var read = await ReadAsync(application, created.Id);
        Assert.NotEqual(default, read.CreationTime);
        Assert.Equal(new[] { "抗压强度" }, read.TestItem);
        // Samples are compared after sorting by number, because the stored order is not what the
        // test checks.
        Assert.Equal(new[] { "S1", "S2" }, read.SampleInfoList.Select(s => s.SampleNumber).OrderBy(n => n));
        foreach (var sample in read.SampleInfoList)
        {
            var testItem = Assert.Single(sample.TestItemList);
            // Each child points at its parent's id: a test item's InfoId is its sample's Id, and
            // each classification row's ClassificationId is its test item's Id.
            Assert.Equal(sample.Id, testItem.InfoId);
            Assert.All(testItem.TestClassificationList, row => Assert.Equal(testItem.Id, row.ClassificationId));
        }
        Assert.Equal(3, read.SampleInfoList.SelectMany(s => s.TestItemList).SelectMany(t => t.TestClassificationList).Count());

        // The update's sample list replaces the stored one instead of merging with it, so S1 and
        // S2 are gone and only S3 remains.
        await service.UpdateAsync(created.Id, new UpdateTestRoomCommissionDto { ContractNumber = "HT-1", EntrustNumber = "HT-1-001", SampleInfoList = new() { Sample("S3", "抗渗", "P8") } });
        Assert.Equal("S3", Assert.Single((await ReadAsync(application, created.Id)).SampleInfoList).SampleNumber);

        Assert.Equal(created.Id, Assert.Single((await service.GetListAsync(new TestRoomCommissionGetListInput { ContractNumber = "HT-1" })).Items).Id);
        // The entrust number filter matches a fragment: "1-001" is found in HT-1-001 but not in
        // HT-2-001.
        Assert.Equal(created.Id, Assert.Single((await service.GetListAsync(new TestRoomCommissionGetListInput { EntrustNumber = "1-001" })).Items).Id);
        Assert.Equal(TestRoomCommissionType.Mortar, Assert.Single((await service.GetListAsync(new TestRoomCommissionGetListInput { Type = TestRoomCommissionType.Mortar })).Items).Type);
        // With no filter, the commission created later comes first.
        Assert.Equal("HT-2", (await service.GetListAsync(new TestRoomCommissionGetListInput())).Items.First().ContractNumber);

        await service.DeleteAsync(created.Id);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => ReadAsync(application, created.Id));
    }

    [Fact]
    public async Task The_report_is_updated_and_submitted_once()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionAppService>();
        // The remark is set at creation, so the check below can show that the report update leaves
        // it unchanged.
        var commission = await service.CreateAsync(new CreateTestRoomCommissionDto { ContractNumber = "HT-1", Remark = "留" });

        await service.UpdateReportAsync(commission.Id, new UpdateReportTestRoomCommissionDto { TestConclusion = "合格", TestEquipment = "压力机", ReportFileName = "r.pdf" });
        var reported = await ReadAsync(application, commission.Id);
        Assert.Equal(("合格", "压力机", "r.pdf", "留"), (reported.TestConclusion, reported.TestEquipment, reported.ReportFileName, reported.Remark));

        var reportNumber = await service.SubmitReportAsync(commission.Id);
        // The first report number of the day in a fresh database is "BG", then today's date as
        // yyyyMMdd, then the four-digit count 0001.
        Assert.Equal("BG" + DateTime.Now.ToString("yyyyMMdd") + "0001", reportNumber);
        // Submitting again returns the number already assigned instead of taking the next one.
        Assert.Equal(reportNumber, await service.SubmitReportAsync(commission.Id));
        Assert.Equal(reportNumber, (await ReadAsync(application, commission.Id)).ReportNumber);
    }

    [Fact]
    public async Task The_template_holds_the_catalogue_of_its_type_and_numbers_count_up_per_prefix()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var testItems = application.ServiceProvider.GetRequiredService<ITestRoomCommissionTestItemAppService>();
        await testItems.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Rebar, Name = "弯曲", OrderNum = 2 });
        await testItems.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Rebar, Name = "拉伸", OrderNum = 1 });
        await testItems.CreateAsync(new CreateTestRoomCommissionTestItemDto { Type = TestRoomCommissionType.Welding, Name = "拉伸", OrderNum = 0 });
        var service = application.ServiceProvider.GetRequiredService<ITestRoomCommissionAppService>();

        // The template is built, not stored, so its Id is Guid.Empty. Its test items are the Rebar
        // catalogue names in OrderNum order (拉伸 at 1, 弯曲 at 2), and the Welding entry is left out.
        var template = await service.GetDefaultAsync(TestRoomCommissionType.Rebar);
        Assert.Equal((TestRoomCommissionType.Rebar, Guid.Empty), (template.Type, template.Id));
        Assert.Equal(new[] { "拉伸", "弯曲" }, template.TestItem);

        var today = DateTime.Now.ToString("yyyyMMdd");
        // With no commissions, the serial is today's date followed by 0001, and a contract's
        // entrust number is its code followed by -001.
        Assert.Equal(today + "0001", await service.GetNewEntrustSerialNumberAsync());
        Assert.Equal("HT-1-001", await service.GetNewEntrustNumberAsync("HT-1"));
        await service.CreateAsync(new CreateTestRoomCommissionDto { EntrustSerialNumber = today + "0009", EntrustNumber = "HT-1-004" });
        // This serial carries another day's date, so it does not count toward today's sequence:
        // the next serial is 0010 after today's 0009, not one past 0042.
        await service.CreateAsync(new CreateTestRoomCommissionDto { EntrustSerialNumber = "199901010042", EntrustNumber = "HT-2-007" });
        Assert.Equal(today + "0010", await service.GetNewEntrustSerialNumberAsync());
        // Entrust numbers count up separately for each contract prefix: HT-1 goes from 004 to 005,
        // and HT-2 from 007 to 008.
        Assert.Equal("HT-1-005", await service.GetNewEntrustNumberAsync("HT-1"));
        Assert.Equal("HT-2-008", await service.GetNewEntrustNumberAsync("HT-2"));
    }

    [Fact]
    public async Task A_saved_file_reads_back_and_an_unknown_name_reads_null()
    {
        using var application = await TestApplication.StartAsync<TestRoomGalsarioApplicationModule>(true);
        var service = application.ServiceProvider.GetRequiredService<ITestRoomGalsarioFileAppService>();
        // The bytes include 0 and 255, so the round trip covers both ends of the byte range.
        var bytes = new byte[] { 0, 1, 2, 255 };

        await service.SaveAsync("report.pdf", bytes);
        Assert.Equal(bytes, await service.GetBytesAsync("report.pdf"));
        // A name that was never saved yields null instead of an exception.
        Assert.Null(await service.GetBytesAsync("never-saved.pdf"));
    }
}
