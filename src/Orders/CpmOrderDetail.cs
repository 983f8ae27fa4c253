/*
 * Order line holding a component type and code, a quantity and a free-text remark.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Cpm.Enums;

namespace Zalvotia.Ics.Cpm.Orders;

public class CpmOrderDetail : AggregateRoot<Guid>
{
    public Guid OrderId { get; set; }
    public CpmComponentType ComponentType { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public string Remark { get; set; }
}
