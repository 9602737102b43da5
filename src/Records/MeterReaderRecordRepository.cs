/*
 * Gives reading records an Entity Framework Core repository over the shared context interface.
 * WithDetailsAsync routes the base query through IncludeDetails, so detail queries and plain
 * queries of records return the same rows and load the same data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.MeterReader.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MeterReader.Records;

/// <inheritdoc cref="IMeterReaderRecordRepository" />
// ReSharper disable once InconsistentNaming
public class MeterReaderRecordRepository(IDbContextProvider<IMeterReaderDbContext> dbContextProvider) : EfCoreRepository<IMeterReaderDbContext, MeterReaderRecord, Guid>(dbContextProvider), IMeterReaderRecordRepository
{
    /// <inheritdoc cref="IMeterReaderRecordRepository" />
    public override async Task<IQueryable<MeterReaderRecord>> WithDetailsAsync() => (await GetQueryableAsync()).IncludeDetails();
}

// ReSharper disable once InconsistentNaming
public static class MeterReaderRecordEfCoreQueryableExtensions
{
    /// <summary>
    /// Both values of include give back the same query, so no related entity is loaded and the flag
    /// has no effect.
    /// </summary>
    public static IQueryable<MeterReaderRecord> IncludeDetails(this IQueryable<MeterReaderRecord> queryable, bool include = true) => queryable;
}
