/*
 * Contract with only the standard CRUD operations for monthly plans.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.Records.Dtos;

namespace Zalvotia.Ics.Cpm.Records;

public interface ICpmRecordPlanAppService : ICrudAppService<CpmRecordPlanDto, Guid, CpmRecordPlanPagedAndSortedResultRequestDto, CreateCpmRecordPlanDto, UpdateCpmRecordPlanDto>
{
}
