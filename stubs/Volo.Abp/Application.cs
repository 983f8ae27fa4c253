// Stand-in for the ABP Framework, which no registry here serves.
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    public class ListResultDto<T>(IReadOnlyList<T> items)
    {
        public IReadOnlyList<T> Items { get; } = items;
    }

    public class PagedResultDto<T>(int totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
    {
        public int TotalCount { get; } = totalCount;
    }

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        /// <summary>
        /// This stub checks no upper limit, unlike ABP, which rejects a MaxResultCount above its
        /// configured maximum.
        /// </summary>
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService { }

    public interface ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput> : IApplicationService
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
        Task<TEntityDto> CreateAsync(TCreateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
        Task DeleteAsync(TKey id);
    }

    public class ObjectMapper
    {
        /// <summary>
        /// This stub copies same-named public settable properties by reflection, with no mapping
        /// configuration; ABP's object mapper uses configured mappings instead.
        /// </summary>
        public TDestination Map<TSource, TDestination>(TSource source) => Map(source, Activator.CreateInstance<TDestination>());

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            foreach (var property in typeof(TDestination).GetProperties())
            {
                if (property.SetMethod is { IsPublic: true } && typeof(TSource).GetProperty(property.Name) is { } sourceProperty)
                    property.SetValue(destination, sourceProperty.GetValue(source));
            }
            return destination;
        }
    }

    public abstract class ApplicationService : IApplicationService
    {
        protected ObjectMapper ObjectMapper { get; } = new();
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
        : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        where TEntity : AggregateRoot<TKey>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected IRepository<TEntity, TKey> Repository { get; } = repository;

        public virtual async Task<TEntityDto> GetAsync(TKey id) => MapToGetOutputDto(await Repository.GetAsync(id));

        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            var query = await CreateFilteredQueryAsync(input);
            // With no Sorting, the stub leaves the order unset, whereas ABP's CRUD service applies
            // a default order before paging.
            if (!string.IsNullOrWhiteSpace(input.Sorting)) query = query.OrderBy(input.Sorting);
            var entities = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            return new PagedResultDto<TEntityDto>(await query.CountAsync(), entities.Select(MapToGetOutputDto).ToList());
        }

        public virtual async Task<TEntityDto> CreateAsync(TCreateInput input) =>
            MapToGetOutputDto(await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input)));

        public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input) =>
            MapToGetOutputDto(await Repository.UpdateAsync(ObjectMapper.Map(input, await Repository.GetAsync(id))));

        public virtual Task DeleteAsync(TKey id) => Repository.DeleteAsync(id);

        protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => Repository.GetQueryableAsync();

        protected virtual TEntityDto MapToGetOutputDto(TEntity entity) => ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }
}
