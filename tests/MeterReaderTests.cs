/*
 * Runs each job through the module in the example's ABP application, on a temporary SQLite file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.EntityFrameworkCore;
using Zalvotia.Ics.MeterReader.Records;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Xunit;

namespace Zalvotia.Ics.MeterReader.Tests;

/// <summary>
/// Every test starts its own application through StartAsync on its own database file, so rows
/// inserted by one test never reach another.
/// </summary>
public class MeterReaderTests
{
    [Fact]
    public async Task ModuleResolvesRepositoriesToTheirClassesAndContextInterfaceToContext()
    {
        using var application = await StartAsync();
        var services = application.ServiceProvider.CreateScope().ServiceProvider;
        // The generic IRepository and the module's own repository interface must both resolve to
        // the module's repository class.
        Assert.IsType<MeterReaderClientRepository>(services.GetRequiredService<IRepository<MeterReaderClient, Guid>>());
        Assert.IsType<MeterReaderClientRepository>(services.GetRequiredService<IMeterReaderClientRepository>());
        Assert.IsType<MeterReaderRecordRepository>(services.GetRequiredService<IRepository<MeterReaderRecord, Guid>>());
        Assert.IsType<MeterReaderRecordRepository>(services.GetRequiredService<IMeterReaderRecordRepository>());
        Assert.IsType<MeterReaderPlanRepository>(services.GetRequiredService<IRepository<MeterReaderPlan, Guid>>());
        Assert.IsType<MeterReaderPlanRepository>(services.GetRequiredService<IMeterReaderPlanRepository>());
        // Assert.Same passes only if the context interface resolves to the scope's one context
        // object, not to a second instance.
        Assert.Same(services.GetRequiredService<MeterReaderDbContext>(), services.GetRequiredService<IMeterReaderDbContext>());
    }

    [Fact]
    public async Task MappingPutsEachEntityInItsPrefixedTableInTheSchema()
    {
        using var application = await StartAsync();
        var model = application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<MeterReaderDbContext>().Model;
        foreach (var (type, table) in new[] { (typeof(MeterReaderClient), "MeterReaderClients"), (typeof(MeterReaderRecord), "MeterReaderRecords"), (typeof(MeterReaderPlan), "MeterReaderPlans") })
        {
            // For example, with the default prefix Mr the client maps to table
            // MrMeterReaderClients; prefix and schema are read when the test runs, since both
            // properties are settable.
            Assert.Equal(MeterReaderDbProperties.DbTablePrefix + table, model.FindEntityType(type).GetTableName());
            // DbSchema is null unless set, so by default every table must map with no schema.
            Assert.Equal(MeterReaderDbProperties.DbSchema, model.FindEntityType(type).GetSchema());
        }

        // ConfigureMeterReader must reject a null builder with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => ((ModelBuilder)null).ConfigureMeterReader());
    }

    [Fact]
    public Task ClientsAreStoredAndReadBackWithOrWithoutDetails() => AssertStoredAndReadBackAsync<MeterReaderClient, IMeterReaderClientRepository>();

    [Fact]
    public Task RecordsAreStoredAndReadBackWithOrWithoutDetails() => AssertStoredAndReadBackAsync<MeterReaderRecord, IMeterReaderRecordRepository>();

    [Fact]
    public async Task PlansAreReadBackWithTheirClientOnlyWithDetails()
    {
        using var application = await StartAsync();
        var services = application.ServiceProvider.CreateScope().ServiceProvider;
        var client = await services.GetRequiredService<IMeterReaderClientRepository>().InsertAsync(new MeterReaderClient());
        // Both plans point at the one client, so both must read back with that client.
        await services.GetRequiredService<IMeterReaderPlanRepository>().InsertAsync(new MeterReaderPlan { Client = client });
        await services.GetRequiredService<IMeterReaderPlanRepository>().InsertAsync(new MeterReaderPlan { Client = client });

        // Each read runs in a new scope, so no plan or client is tracked from the inserts.
        services = application.ServiceProvider.CreateScope().ServiceProvider;
        var plans = await (await services.GetRequiredService<IRepository<MeterReaderPlan, Guid>>().WithDetailsAsync()).ToListAsync();
        Assert.Equal(2, plans.Count);
        // Compared by Id, since the new scope materializes its own client instances.
        Assert.All(plans, plan => Assert.Equal(client.Id, plan.Client.Id));

        services = application.ServiceProvider.CreateScope().ServiceProvider;
        // With IncludeDetails(false) on the plain queryable, Client must stay null, so nothing
        // loads it when it is read.
        plans = await (await services.GetRequiredService<IMeterReaderPlanRepository>().GetQueryableAsync()).IncludeDetails(false).ToListAsync();
        Assert.Equal(2, plans.Count);
        Assert.All(plans, plan => Assert.Null(plan.Client));
    }

    /// <summary>
    /// Inserts two new entities and checks that both the plain and the detailed queryable return
    /// exactly their two Ids; sorting both sides with Order() makes the comparison independent of
    /// row order.
    /// </summary>
    private static async Task AssertStoredAndReadBackAsync<TEntity, TRepository>()
        where TEntity : class, IEntity<Guid>, new()
        where TRepository : IRepository<TEntity, Guid>
    {
        using var application = await StartAsync();
        // Inserts and reads share one scope, so reads may return tracked instances, but each query
        // still runs against the database.
        var repository = application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<TRepository>();
        var ids = new[] { (await repository.InsertAsync(new TEntity())).Id, (await repository.InsertAsync(new TEntity())).Id }.Order();
        Assert.Equal(ids, (await (await repository.GetQueryableAsync()).ToListAsync()).Select(entity => entity.Id).Order());
        Assert.Equal(ids, (await (await repository.WithDetailsAsync()).ToListAsync()).Select(entity => entity.Id).Order());
    }

    /// <summary>
    /// Gives each application a new SQLite file in the temp folder, named with a fresh Guid, and
    /// returns it with all tables created.
    /// </summary>
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync()
    {
        var file = Path.Combine(Path.GetTempPath(), $"meterreader-{Guid.NewGuid()}.db");
        var application = await AbpApplicationFactory.CreateAsync<MeterReaderExampleModule>(options =>
            options.Configuration.CommandLineArgs = [$"--ConnectionStrings:MeterReader=Data Source={file}"]);
        await application.InitializeAsync();
        // The scope and its context are disposed once the tables exist, so tests start with
        // nothing tracked.
        using var scope = application.ServiceProvider.CreateScope();
        await scope.ServiceProvider.GetRequiredService<MeterReaderDbContext>().Database.EnsureCreatedAsync();
        return application;
    }
}
