/*
 * Contract that adds an unpaged listing for one project and unit project to standard CRUD over
 * records.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.Records.Dtos;

namespace Zalvotia.Ics.Cpm.Records;

public interface ICpmRecordAppService : ICrudAppService<CpmRecordDto, Guid, CpmRecordPagedAndSortedResultRequestDto, CreateCpmRecordDto, UpdateCpmRecordDto>
{
    Task<ListResultDto<CpmRecordDto>> GetAllListAsync(Guid projectId, Guid unitProjectId);
}
