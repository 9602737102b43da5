/*
 * Maps the three entities to tables in the module's schema, adds the shared table prefix to each
 * name, and applies ABP's standard property setup to each entity.
 */
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.MeterReader.EntityFrameworkCore;

public static class MeterReaderDbContextModelCreatingExtensions
{
    public static void ConfigureMeterReader(this ModelBuilder builder)
    {
        // Fails at once on a null builder instead of during the first mapping.
        Check.NotNull(builder, nameof(builder));

        builder.Entity<MeterReaderClient>(b =>
        {
            // For a prefix of Mr the table becomes MrMeterReaderClients, placed in the schema
            // given by DbSchema.
            b.ToTable(MeterReaderDbProperties.DbTablePrefix + "MeterReaderClients", MeterReaderDbProperties.DbSchema);
            b.ConfigureByConvention();
        });

        builder.Entity<MeterReaderRecord>(b =>
        {
            b.ToTable(MeterReaderDbProperties.DbTablePrefix + "MeterReaderRecords", MeterReaderDbProperties.DbSchema);
            b.ConfigureByConvention();
        });

        builder.Entity<MeterReaderPlan>(b =>
        {
            b.ToTable(MeterReaderDbProperties.DbTablePrefix + "MeterReaderPlans", MeterReaderDbProperties.DbSchema);
            b.ConfigureByConvention();
        });
    }
}
