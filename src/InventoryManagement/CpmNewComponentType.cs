/*
 * Component type entity that holds only a name beside its id.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmNewComponentType : AggregateRoot<Guid>
{
    public string Name { get; set; }
}
