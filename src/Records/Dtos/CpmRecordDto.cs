/*
 * Record shapes for the CRUD service. Create and update take the same fields as the output.
 * RecordTime carries the date that the reports bucket by year, month and day.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.Records.Dtos;

public class CpmRecordDto : EntityDto<Guid>
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public DateTime RecordTime { get; set; }
}

public class CreateCpmRecordDto
{
    public Guid ProjectId { get; set; }
    public Guid UnitProjectId { get; set; }
    public string Code { get; set; }
    public int Count { get; set; }
    public DateTime RecordTime { get; set; }
}

public class UpdateCpmRecordDto : CreateCpmRecordDto;

public class CpmRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto;
