// Stand-in for ABP's CrudAppService (Volo.Abp.Ddd.Application), which no registry serves here.
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Mapster;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

/// <summary>
/// CRUD over a repository. Each call first checks its policy name, where one is set; a list is
/// filtered, sorted by the input's Sorting or else by the default sorting, then paged. Entities and
/// DTOs are mapped by Mapster, property by property.
/// </summary>
public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>, ITransientDependency
    where TEntity : class
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected IRepository<TEntity, TKey> Repository { get; }

    protected IPermissionChecker PermissionChecker { get; }

    protected string? GetPolicyName { get; set; }

    protected string? GetListPolicyName { get; set; }

    protected string? CreatePolicyName { get; set; }

    protected string? UpdatePolicyName { get; set; }

    protected string? DeletePolicyName { get; set; }

    protected CrudAppService(IRepository<TEntity, TKey> repository, IPermissionChecker permissionChecker)
    {
        Repository = repository;
        PermissionChecker = permissionChecker;
    }

    public virtual async Task<TEntityDto> GetAsync(TKey id)
    {
        await CheckPolicyAsync(GetPolicyName);
        return MapToGetOutputDto(await Repository.GetAsync(id));
    }

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        await CheckPolicyAsync(GetListPolicyName);
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = query.Count();
        query = string.IsNullOrWhiteSpace(input.Sorting) ? ApplyDefaultSorting(query) : query.OrderBy(input.Sorting);
        var entities = query.Skip(input.SkipCount).Take(input.MaxResultCount).ToList();
        return new PagedResultDto<TEntityDto>(totalCount, entities.Select(MapToGetOutputDto).ToList());
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        // No Guid key is generated for the new entity before the insert here, unlike ABP's
        // CreateAsync.
        return MapToGetOutputDto(await Repository.InsertAsync(input.Adapt<TEntity>()!));
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = await Repository.GetAsync(id);
        input.Adapt(entity);
        return MapToGetOutputDto(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        await Repository.DeleteAsync(id);
    }

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return await Repository.GetQueryableAsync();
    }

    /// <summary>
    /// Returns the query unsorted, so a list without Sorting comes back in the store's order; ABP's
    /// default instead orders entities that have a creation time newest first.
    /// </summary>
    protected virtual IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query)
    {
        return query;
    }

    protected virtual TEntityDto MapToGetOutputDto(TEntity entity)
    {
        return entity.Adapt<TEntityDto>();
    }

    /// <summary>
    /// Throws AbpAuthorizationException when the policy is set and not granted.
    /// </summary>
    protected virtual async Task CheckPolicyAsync(string? policyName)
    {
        // Only a null name skips the check here; ABP skips an empty name as well.
        if (policyName != null && !await PermissionChecker.IsGrantedAsync(policyName))
        {
            throw new AbpAuthorizationException("The permission " + policyName + " is not granted.");
        }
    }
}
