/*
 * Stand-in for ABP's Volo.Abp.EntityFrameworkCore (not served here): a repository over a context.
 */
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey>(IDbContextProvider<TDbContext> dbContextProvider) : IRepository<TEntity, TKey>
    where TDbContext : IEfCoreDbContext
    where TEntity : class, IEntity<TKey>
{
    /// <inheritdoc />
    public async Task<IQueryable<TEntity>> GetQueryableAsync() => (await dbContextProvider.GetDbContextAsync()).Set<TEntity>();

    /// <inheritdoc />
    public virtual Task<IQueryable<TEntity>> WithDetailsAsync() => GetQueryableAsync();

    /// <inheritdoc />
    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        var dbContext = await dbContextProvider.GetDbContextAsync();
        dbContext.Set<TEntity>().Add(entity);
        // Saves at once; ABP's InsertAsync saves only with autoSave true or at unit-of-work
        // completion.
        await dbContext.SaveChangesAsync();
        return entity;
    }
}
