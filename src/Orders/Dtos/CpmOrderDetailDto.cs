/*
 * Order line shapes: an output, create and update inputs that carry the same fields, and a paged
 * list input whose OrderId, when set, restricts the inherited list to one order.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Cpm.Enums;

namespace Zalvotia.Ics.Cpm.Orders.Dtos;

public class CpmOrderDetailDto : EntityDto<Guid>
{
    public Guid OrderId { get; set; }
    public CpmComponentType ComponentType { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public string Remark { get; set; }
}

public class CreateCpmOrderDetailDto
{
    public Guid OrderId { get; set; }
    public CpmComponentType ComponentType { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public string Remark { get; set; }
}

public class UpdateCpmOrderDetailDto : CreateCpmOrderDetailDto;

public class CmpOrderDetailPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? OrderId { get; set; }
}
