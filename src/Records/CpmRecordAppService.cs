/*
 * CRUD service for records, plus an unpaged list for one exact project and unit project pair.
 * Unlike the other listings, both ids are required here and neither works as a wildcard.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.Records.Dtos;

namespace Zalvotia.Ics.Cpm.Records;

public class CpmRecordAppService(IRepository<CpmRecord, Guid> repository)
    : CrudAppService<CpmRecord, CpmRecordDto, Guid, CpmRecordPagedAndSortedResultRequestDto, CreateCpmRecordDto, UpdateCpmRecordDto>(repository),
        ICpmRecordAppService
{
    public async Task<ListResultDto<CpmRecordDto>> GetAllListAsync(Guid projectId, Guid unitProjectId)
    {
        var records = await (await Repository.GetQueryableAsync())
            .Where(x => x.ProjectId == projectId && x.UnitProjectId == unitProjectId).ToListAsync();
        return new ListResultDto<CpmRecordDto>(records.Select(MapToGetOutputDto).ToList());
    }
}
