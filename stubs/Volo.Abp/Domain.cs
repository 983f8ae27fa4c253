// Stand-in for the ABP Framework, which no registry here serves.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Entities
{
    public abstract class AggregateRoot<TKey>
    {
        public TKey Id { get; protected set; }
    }

    public class EntityNotFoundException(Type entityType, object id) : Exception($"There is no {entityType.Name} with id {id}.");
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : AggregateRoot<TKey>
    {
        Task<TEntity> GetAsync(TKey id);
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<TEntity> InsertAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }

    public class EfCoreRepository<TEntity, TKey>(DbContext dbContext) : IRepository<TEntity, TKey> where TEntity : AggregateRoot<TKey>
    {
        public async Task<TEntity> GetAsync(TKey id) =>
            await dbContext.Set<TEntity>().FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);

        public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(dbContext.Set<TEntity>());

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            dbContext.Add(entity);
            // This stub saves at once on every call, while ABP's repository leaves saving to the
            // unit of work unless autoSave is set.
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            dbContext.Update(entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task DeleteAsync(TKey id)
        {
            if (await dbContext.Set<TEntity>().FindAsync(id) is not { } entity) return;
            dbContext.Remove(entity);
            await dbContext.SaveChangesAsync();
        }
    }
}
