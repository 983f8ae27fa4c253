/*
 * Plan shapes. The progress report matches Month against 1 to 12, so plans outside that range
 * never appear in it.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.Records.Dtos;

public class CpmRecordPlanDto : EntityDto<Guid>
{
    public int Year { get; set; }
    public int Month { get; set; }
    public int Count { get; set; }
}

public class CreateCpmRecordPlanDto
{
    public int Year { get; set; }
    public int Month { get; set; }
    public int Count { get; set; }
}

public class UpdateCpmRecordPlanDto : CreateCpmRecordPlanDto;

public class CpmRecordPlanPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto;
