/*
 * Stand-in for ABP's Volo.Abp.Ddd.Domain (not served here): the repository contract.
 */
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
{
    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<IQueryable<TEntity>> WithDetailsAsync();

    Task<TEntity> InsertAsync(TEntity entity);
}
