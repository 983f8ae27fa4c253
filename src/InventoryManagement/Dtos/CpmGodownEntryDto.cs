/*
 * Godown entry output shape that mirrors the entity, and a paged list input in which a null
 * ProjectId means all projects.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

public class CpmGodownEntryDto : EntityDto<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid ComponentId { get; set; }
    public DateTime EntryTime { get; set; }
}

public class CpmGodownEntryGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? ProjectId { get; set; }
}
