/*
 * Lists godown entries page by page, newest first, optionally limited to one project. A null
 * ProjectId lists entries of all projects. TotalCount comes from the filtered query before Skip
 * and Take, so it counts every matching entry rather than just the page.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmGodownEntryAppService(IRepository<CpmGodownEntry, Guid> repository) : ApplicationService, ICpmGodownEntryAppService
{
    public async Task<PagedResultDto<CpmGodownEntryDto>> GetListAsync(CpmGodownEntryGetListInput input)
    {
        var query = (await repository.GetQueryableAsync())
            .Where(x => input.ProjectId == null || x.ProjectId == input.ProjectId).OrderByDescending(x => x.EntryTime);
        var entries = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<CpmGodownEntryDto>(await query.CountAsync(), entries.Select(ObjectMapper.Map<CpmGodownEntry, CpmGodownEntryDto>).ToList());
    }
}
