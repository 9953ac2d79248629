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

    public TestRoomGalsarioDbContext(DbContextOptions<TestRoomGalsarioDbContext> options)
        : base(options)
    {
    }
}
