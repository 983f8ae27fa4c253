/*
 * Dated count for one code within a project and unit project; the reports sum its Count.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Records;

public class CpmRecord : AggregateRoot<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public DateTime RecordTime { get; set; }
}
