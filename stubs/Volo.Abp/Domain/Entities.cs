// Stand-in for ABP's entities and repositories (Volo.Abp.Ddd.Domain), which no registry serves here.
// There are no users, so an entity is audited with its times only; AbpDbContext sets them.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// An entity with a key and the times it was created and last modified.
    /// </summary>
    public abstract class FullAuditedEntity<TKey>
    {
        public virtual TKey Id { get; protected set; } = default!;

        public virtual DateTime CreationTime { get; set; }

        public virtual DateTime? LastModificationTime { get; set; }
    }

    /// <summary>
    /// The root of an aggregate: what a repository stores and loads.
    /// </summary>
    public abstract class FullAuditedAggregateRoot<TKey> : FullAuditedEntity<TKey>
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public class EntityNotFoundException : AbpException
    {
        public EntityNotFoundException(Type entityType, object? id)
            : base($"There is no {entityType.Name} with id {id}.")
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// Stores and loads one kind of aggregate. Every change is saved at once.
    /// </summary>
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        /// <summary>
        /// Throws EntityNotFoundException when there is no entity with the id.
        /// </summary>
        Task<TEntity> GetAsync(TKey id);

        Task<TEntity> InsertAsync(TEntity entity);

        Task<TEntity> UpdateAsync(TEntity entity);

        /// <summary>
        /// Does nothing when there is no entity with the id.
        /// </summary>
        Task DeleteAsync(TKey id);
    }
}
