/*
 * Plain CRUD for monthly plans with no extra calls. The progress report sums plans per month, so
 * duplicate plans add up.
 */
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.Records.Dtos;

namespace Zalvotia.Ics.Cpm.Records;

public class CpmRecordPlanAppService(IRepository<CpmRecordPlan, Guid> repository)
    : CrudAppService<CpmRecordPlan, CpmRecordPlanDto, Guid, CpmRecordPlanPagedAndSortedResultRequestDto, CreateCpmRecordPlanDto, UpdateCpmRecordPlanDto>(repository),
        ICpmRecordPlanAppService;
