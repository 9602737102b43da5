/*
 * Gives meter clients an Entity Framework Core repository over the shared context interface.
 * WithDetailsAsync passes the base query through IncludeDetails, so asking for client details
 * returns exactly what a plain query returns.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.MeterReader.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MeterReader.Clients;

/// <inheritdoc cref="IMeterReaderClientRepository" />
// ReSharper disable once InconsistentNaming
public class MeterReaderClientRepository(IDbContextProvider<IMeterReaderDbContext> dbContextProvider) : EfCoreRepository<IMeterReaderDbContext, MeterReaderClient, Guid>(dbContextProvider), IMeterReaderClientRepository
{
    /// <inheritdoc cref="IMeterReaderClientRepository" />
    public override async Task<IQueryable<MeterReaderClient>> WithDetailsAsync() => (await GetQueryableAsync()).IncludeDetails();
}

// ReSharper disable once InconsistentNaming
public static class MeterReaderClientEfCoreQueryableExtensions
{
    /// <summary>
    /// The query is returned as it came for either value of include, so a client is loaded without
    /// any related entities.
    /// </summary>
    public static IQueryable<MeterReaderClient> IncludeDetails(this IQueryable<MeterReaderClient> queryable, bool include = true) => queryable;
}
