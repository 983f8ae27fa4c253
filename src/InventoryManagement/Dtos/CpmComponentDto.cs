/*
 * Transfer shapes for components and the filter inputs of their three list calls. The YRK variant
 * adds the entry time taken from the join. The state-list input has no paging fields, which
 * matches its unpaged query.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

public class CpmComponentDto : EntityDto<Guid>
{
    public Guid ProjectId { get; set; }
    public string Code { get; set; }
    public int? InCodeNo { get; set; }
}

public class CpmComponentYRKDto : CpmComponentDto
{
    public DateTime EntryTime { get; set; }
}

public class CpmComponentGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? ProjectId { get; set; }
}

public class CpmComponentGetYRKListInput : PagedAndSortedResultRequestDto
{
    public Guid? ProjectId { get; set; }
}

public class CpmComponentGetStateListInput
{
    public Guid? ProjectId { get; set; }
}
