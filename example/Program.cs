/*
 * Runs the meter-reader module in a small ABP application on SQLite: creates the tables if they are
 * missing, adds a client, a reading record and a plan for that client, then lists every row.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.EntityFrameworkCore;
using Zalvotia.Ics.MeterReader.Records;

// Services can be used only after InitializeAsync; the using declaration disposes the application
// when the program ends.
using var application = await AbpApplicationFactory.CreateAsync<MeterReaderExampleModule>();
await application.InitializeAsync();

using (var scope = application.ServiceProvider.CreateScope())
{
    var services = scope.ServiceProvider;
    // EnsureCreatedAsync does nothing to a database that already has tables, so tables of a
    // changed model are not added to an existing file.
    await services.GetRequiredService<MeterReaderDbContext>().Database.EnsureCreatedAsync();
    // InsertAsync returns the stored client with its Id set, and the plan below refers to that Id.
    var client = await services.GetRequiredService<IMeterReaderClientRepository>().InsertAsync(new MeterReaderClient());
    await services.GetRequiredService<IMeterReaderRecordRepository>().InsertAsync(new MeterReaderRecord());
    await services.GetRequiredService<IMeterReaderPlanRepository>().InsertAsync(new MeterReaderPlan { Client = client });
}

// The new scope brings a new context, so the lists are read from the database, not from entities
// the inserts left tracked.
using (var scope = application.ServiceProvider.CreateScope())
{
    var services = scope.ServiceProvider;
    var clients = await (await services.GetRequiredService<IMeterReaderClientRepository>().GetQueryableAsync()).ToListAsync();
    var records = await (await services.GetRequiredService<IMeterReaderRecordRepository>().GetQueryableAsync()).ToListAsync();
    // Plans are read through WithDetailsAsync so that each plan's Client is loaded; the plain
    // queryable leaves it null.
    var plans = await (await services.GetRequiredService<IRepository<MeterReaderPlan, Guid>>().WithDetailsAsync()).ToListAsync();
    clients.ForEach(client => Console.WriteLine($"client {client.Id}"));
    records.ForEach(record => Console.WriteLine($"record {record.Id}"));
    plans.ForEach(plan => Console.WriteLine($"plan {plan.Id} for client {plan.Client?.Id}"));
}

[DependsOn(typeof(MeterReaderEntityFrameworkCoreModule))]
public class MeterReaderExampleModule : AbpModule
{
    /// <inheritdoc cref="AbpModule" />
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Makes each ABP context open on SQLite with its connection string; this module sets no
        // connection string itself, and the tests pass one on the command line.
        Configure<AbpDbContextOptions>(options => options.ConfigureProvider = (builder, connectionString) => builder.UseSqlite(connectionString));
    }
}
