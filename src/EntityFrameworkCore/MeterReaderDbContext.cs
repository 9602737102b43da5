/*
 * The Entity Framework Core context for meter clients, reading records and reading plans, which
 * repositories reach through the interface it implements.
 */
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MeterReader.EntityFrameworkCore;

[ConnectionStringName("MeterReader")]
public class MeterReaderDbContext(DbContextOptions<MeterReaderDbContext> options) : AbpDbContext<MeterReaderDbContext>(options), IMeterReaderDbContext
{
    public DbSet<MeterReaderClient> MeterReaderClients { get; set; }
    public DbSet<MeterReaderRecord> MeterReaderRecords { get; set; }

    public DbSet<MeterReaderPlan> MeterReaderPlans { get; set; }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base setup runs before this module's table mappings, which are then applied on top
        // of it.
        base.OnModelCreating(builder);
        builder.ConfigureMeterReader();
    }
}
