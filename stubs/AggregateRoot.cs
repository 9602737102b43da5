/*
 * Stand-in for ABP's Volo.Abp.Ddd.Domain (not served here): entities with an Id.
 */
namespace Volo.Abp.Domain.Entities;

public interface IEntity<TKey>
{
    TKey Id { get; }
}

public abstract class AggregateRoot<TKey> : IEntity<TKey>
{
    public virtual TKey Id { get; protected set; }
}
