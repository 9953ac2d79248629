// Stand-in for ABP's EF Core integration (Volo.Abp.EntityFrameworkCore), which no registry serves
// here: the DbContext base that sets the audit times, and the repository behind IRepository.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore
{
    /// <summary>
    /// Sets CreationTime on what is inserted and LastModificationTime on what is updated.
    /// </summary>
    public abstract class AbpDbContext<TDbContext> : DbContext where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options) : base(options)
        {
        }

        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
        {
            ChangeTracker.DetectChanges();
            foreach (var entry in ChangeTracker.Entries())
            {
                var timeProperty = entry.State switch
                {
                    EntityState.Added => "CreationTime",
                    EntityState.Modified => "LastModificationTime",
                    _ => null
                };
                if (timeProperty != null && entry.Metadata.FindProperty(timeProperty) != null)
                {
                    entry.Property(timeProperty).CurrentValue = DateTime.Now;
                }
            }
            return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }
    }

    /// <summary>
    /// A repository over the application's DbContext; an entity is found by its Id property.
    /// </summary>
    public class EfCoreRepository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : class
    {
        private readonly DbContext _dbContext;

        public EfCoreRepository(DbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return Task.FromResult<IQueryable<TEntity>>(_dbContext.Set<TEntity>());
        }

        public async Task<TEntity> GetAsync(TKey id)
        {
            return await FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            _dbContext.Add(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            if (_dbContext.Entry(entity).State == EntityState.Detached)
            {
                _dbContext.Update(entity);
            }
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task DeleteAsync(TKey id)
        {
            var entity = await FindAsync(id);
            if (entity != null)
            {
                _dbContext.Remove(entity);
                await _dbContext.SaveChangesAsync();
            }
        }

        private Task<TEntity?> FindAsync(TKey id)
        {
            // The id is read from a closure, so that EF Core sends it as a parameter.
            Expression<Func<TKey>> idValue = () => id;
            var entity = Expression.Parameter(typeof(TEntity));
            var hasId = Expression.Lambda<Func<TEntity, bool>>(Expression.Equal(Expression.Property(entity, "Id"), idValue.Body), entity);
            return _dbContext.Set<TEntity>().FirstOrDefaultAsync(hasId);
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpEfCoreServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the DbContext, and IRepository&lt;TEntity, TKey&gt; over it for its entities.
        /// </summary>
        public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<DbContextOptionsBuilder> optionsAction)
            where TDbContext : DbContext
        {
            services.AddDbContext<TDbContext>(optionsAction);
            services.AddScoped<DbContext>(serviceProvider => serviceProvider.GetRequiredService<TDbContext>());
            services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
            return services;
        }
    }
}
