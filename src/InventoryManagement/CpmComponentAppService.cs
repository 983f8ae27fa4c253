/*
 * Serves component lists, optionally limited to one project, and a job that numbers components in
 * godown entry order. The plain lists sort by code. The YRK list joins each component to its
 * godown entries and sorts by entry time. ProjectInCodeNoAsync groups all godown entries by
 * project and writes a running number onto each component they reference.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmComponentAppService(IRepository<CpmComponent, Guid> repository, IRepository<CpmGodownEntry, Guid> godownEntryRepository)
    : ApplicationService, ICpmComponentAppService
{
    public async Task<PagedResultDto<CpmComponentDto>> GetListAsync(CpmComponentGetListInput input)
    {
        // A null ProjectId turns the filter off and returns components of every project; the count
        // runs on the same filtered query, so TotalCount ignores paging.
        var query = (await repository.GetQueryableAsync()).Where(x => input.ProjectId == null || x.ProjectId == input.ProjectId).OrderBy(x => x.Code);
        var components = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<CpmComponentDto>(await query.CountAsync(), components.Select(ObjectMapper.Map<CpmComponent, CpmComponentDto>).ToList());
    }

    public async Task<ListResultDto<CpmComponentDto>> GetAllStateListAsync(CpmComponentGetStateListInput input)
    {
        var components = await (await repository.GetQueryableAsync())
            .Where(x => input.ProjectId == null || x.ProjectId == input.ProjectId).OrderBy(x => x.Code).ToListAsync();
        return new ListResultDto<CpmComponentDto>(components.Select(ObjectMapper.Map<CpmComponent, CpmComponentDto>).ToList());
    }

    public async Task<PagedResultDto<CpmComponentYRKDto>> GetListYRKAsync(CpmComponentGetYRKListInput input)
    {
        // This is an inner join: components without a godown entry are left out, and a component
        // with several entries appears once per entry, so TotalCount counts entries.
        var query = from component in await repository.GetQueryableAsync()
                    join entry in await godownEntryRepository.GetQueryableAsync() on component.Id equals entry.ComponentId
                    where input.ProjectId == null || component.ProjectId == input.ProjectId
                    orderby entry.EntryTime
                    select new { component, entry.EntryTime };
        var items = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<CpmComponentYRKDto>(await query.CountAsync(), items.Select(x =>
        {
            var dto = ObjectMapper.Map<CpmComponent, CpmComponentYRKDto>(x.component);
            dto.EntryTime = x.EntryTime;
            return dto;
        }).ToList());
    }

    public async Task ProjectInCodeNoAsync()
    {
        var entries = await (await godownEntryRepository.GetQueryableAsync()).OrderBy(x => x.EntryTime).ToListAsync();
        foreach (var project in entries.GroupBy(x => x.ProjectId))
        {
            // The counter restarts for each project; for one project with entries at 09:00, 10:00
            // and 11:00, their components get 1, 2 and 3 in that time order.
            var inCodeNo = 0;
            foreach (var entry in project)
            {
                // GetAsync throws for an unknown component id; a component with two entries ends
                // up with the number of its later entry.
                var component = await repository.GetAsync(entry.ComponentId);
                component.InCodeNo = ++inCodeNo;
                await repository.UpdateAsync(component);
            }
        }
    }
}
