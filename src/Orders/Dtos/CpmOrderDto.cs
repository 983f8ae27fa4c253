/*
 * Order shapes for the CRUD service, a paged list input that adds nothing to the base paging
 * fields, and a filter input for the unpaged listing in which each null field leaves its criterion
 * out.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.Orders.Dtos;

public class CpmOrderDto : EntityDto<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public Guid? PartProjectId { get; set; }
    public string Name { get; set; }
}

public class CreateCpmOrderDto
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public Guid? PartProjectId { get; set; }
    public string Name { get; set; }
}

public class UpdateCpmOrderDto : CreateCpmOrderDto;

public class CmpOrderPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto;

public class GetAllListFilterDto
{
    public Guid? ProjectId { get; set; }
    public Guid? UnitProjectId { get; set; }
}
