/*
 * Links a component to a project with a timestamp; components are numbered in the order of these
 * timestamps.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmGodownEntry : AggregateRoot<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid ComponentId { get; set; }
    public DateTime EntryTime { get; set; }
}
