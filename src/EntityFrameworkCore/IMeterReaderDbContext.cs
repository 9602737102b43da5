/*
 * The contract that repositories use to reach the three entity sets without depending on the
 * concrete context.
 */
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MeterReader.EntityFrameworkCore;

/// <summary>
/// Names the same connection string as the concrete context, so both resolve to the same database.
/// </summary>
[ConnectionStringName("MeterReader")]
// ReSharper disable once InconsistentNaming
public interface IMeterReaderDbContext : IEfCoreDbContext
{
    DbSet<MeterReaderClient> MeterReaderClients { get; set; }
    DbSet<MeterReaderRecord> MeterReaderRecords { get; set; }
    DbSet<MeterReaderPlan> MeterReaderPlans { get; set; }
}
