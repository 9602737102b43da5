/*
 * Gives reading plans an Entity Framework Core repository over the shared context interface.
 * WithDetailsAsync sends the base query through IncludeDetails, so detail queries load each plan
 * together with its Client.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.MeterReader.Clients;
using Zalvotia.Ics.MeterReader.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MeterReader.Records;

/// <inheritdoc cref="IMeterReaderPlanRepository" />
// ReSharper disable once InconsistentNaming
public class MeterReaderPlanRepository(IDbContextProvider<IMeterReaderDbContext> dbContextProvider) : EfCoreRepository<IMeterReaderDbContext, MeterReaderPlan, Guid>(dbContextProvider), IMeterReaderPlanRepository
{
    /// <inheritdoc cref="IMeterReaderPlanRepository" />
    public override async Task<IQueryable<MeterReaderPlan>> WithDetailsAsync() => (await GetQueryableAsync()).IncludeDetails();
}

// ReSharper disable once InconsistentNaming
public static class MeterReaderPlanEfCoreQueryableExtensions
{
    /// <summary>
    /// When include is false the query is returned untouched. Otherwise the Client navigation is
    /// added and loaded in the same query as the plan.
    /// </summary>
    public static IQueryable<MeterReaderPlan> IncludeDetails(this IQueryable<MeterReaderPlan> queryable, bool include = true) => !include ? queryable : queryable.Include(x => x.Client);
}
