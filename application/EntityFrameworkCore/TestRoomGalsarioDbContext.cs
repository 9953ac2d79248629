/*
 * Maps the commission-record tables for Entity Framework Core. Four entity types are exposed as
 * sets. A commission's samples, test items and result rows are wired as a three-level one-to-many
 * chain that is reached only through navigation lists.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoomGalsario.Infos;
using Zalvotia.Ics.TestRoomGalsario.Records;

namespace Zalvotia.Ics.TestRoomGalsario.EntityFrameworkCore;

public class TestRoomGalsarioDbContext : AbpDbContext<TestRoomGalsarioDbContext>
{
    public DbSet<TestRoomCommissionContract> TestRoomCommissionContracts { get; set; }

    public DbSet<TestRoomCommissionSection> TestRoomCommissionSections { get; set; }

    public DbSet<TestRoomCommissionTestItem> TestRoomCommissionTestItems { get; set; }

    public DbSet<TestRoomCommission> TestRoomCommissions { get; set; }

    public TestRoomGalsarioDbContext(DbContextOptions<TestRoomGalsarioDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// A commission's samples, their test items and their result rows are loaded with it and
    /// deleted with it; a child taken out of its list is deleted too.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Runs the ABP base configuration first, so the relations below are added on top of it.
        base.OnModelCreating(builder);

        // No foreign key is named, so the sample row holds a shadow key to its commission, and
        // IsRequired forbids a sample without one.
        builder.Entity<TestRoomCommission>().HasMany(x => x.SampleInfoList).WithOne().IsRequired();
        builder.Entity<TestRoomCommission>().Navigation(x => x.SampleInfoList).AutoInclude();
        builder.Entity<TestRoomCommissionSampleInfo>().HasMany(x => x.TestItemList).WithOne().HasForeignKey(x => x.InfoId);
        // AutoInclude here and on the two neighbouring lines means commission queries, list pages
        // included, load the whole tree.
        builder.Entity<TestRoomCommissionSampleInfo>().Navigation(x => x.TestItemList).AutoInclude();
        builder.Entity<TestRoomCommissionSampleInfoTestItem>().HasMany(x => x.TestClassificationList).WithOne().HasForeignKey(x => x.ClassificationId);
        builder.Entity<TestRoomCommissionSampleInfoTestItem>().Navigation(x => x.TestClassificationList).AutoInclude();
    }
}
