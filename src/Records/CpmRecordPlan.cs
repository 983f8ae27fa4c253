/*
 * Planned count for one month of one year.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Records;

public class CpmRecordPlan : AggregateRoot<Guid>
{
    public int Year { get; set; }
    public int Month { get; set; }
    public int Count { get; set; }
}
