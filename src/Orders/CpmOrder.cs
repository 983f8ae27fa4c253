/*
 * Order entity tied to a project and a unit project, with an optional part project.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Orders;

public class CpmOrder : AggregateRoot<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public Guid? PartProjectId { get; set; }
    public string Name { get; set; }
}
