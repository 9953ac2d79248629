// Stand-in for ABP's Volo.Abp.Application.Dtos (Volo.Abp.Ddd.Application.Contracts), which no registry
// serves here: the DTO bases that the module's contracts use, with the members that they use.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

/// <summary>
/// A DTO of an entity with the given key.
/// </summary>
[Serializable]
public class EntityDto<TKey>
{
    public TKey Id { get; set; } = default!;
}

/// <summary>
/// A DTO of an audited entity. There are no users here, so only the times are carried.
/// </summary>
[Serializable]
public class FullAuditedEntityDto<TKey> : EntityDto<TKey>
{
    public DateTime CreationTime { get; set; }

    public DateTime? LastModificationTime { get; set; }
}

/// <summary>
/// A list request with paging (SkipCount, MaxResultCount) and an optional Sorting expression.
/// </summary>
[Serializable]
public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;

    public string? Sorting { get; set; }
}

/// <summary>
/// A list of items without paging.
/// </summary>
[Serializable]
public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }

    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }
}

/// <summary>
/// One page of items with the count of all items that the request matched.
/// </summary>
[Serializable]
public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
    {
        TotalCount = totalCount;
    }
}
