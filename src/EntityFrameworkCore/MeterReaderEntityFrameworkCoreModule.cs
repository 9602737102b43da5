/*
 * Registers the meter-reader database context with ABP after the modules it depends on, and maps
 * each entity to its own repository class.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
// ReSharper disable InconsistentNaming

namespace Zalvotia.Ics.MeterReader.EntityFrameworkCore;

[DependsOn(typeof(MeterReaderDomainModule), typeof(AbpEntityFrameworkCoreModule))]
public class MeterReaderEntityFrameworkCoreModule : AbpModule
{
    /// <inheritdoc cref="AbpModule" />
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<MeterReaderDbContext>(options =>
        {
            // Each mapping makes requests for that entity's generic repository resolve to the
            // custom class, so its WithDetailsAsync is the one used.
            options.AddRepository<Clients.MeterReaderClient, Clients.MeterReaderClientRepository>();
            options.AddRepository<Records.MeterReaderRecord, Records.MeterReaderRecordRepository>();
            options.AddRepository<Records.MeterReaderPlan, Records.MeterReaderPlanRepository>();
        });
    }
}
