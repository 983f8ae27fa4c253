/*
 * CRUD service for orders with two unpaged list calls. Each filter is optional, and a null
 * argument matches every order. The project and unit project filters combine with AND, so calling
 * with both null returns all orders.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.Orders.Dtos;

namespace Zalvotia.Ics.Cpm.Orders;

public class CpmOrderAppService(IRepository<CpmOrder, Guid> repository)
    : CrudAppService<CpmOrder, CpmOrderDto, Guid, CmpOrderPagedAndSortedResultRequestDto, CreateCpmOrderDto, UpdateCpmOrderDto>(repository),
        ICpmOrderAppService
{
    public async Task<ListResultDto<CpmOrderDto>> GetAllListAsync(Guid? partProjectId = null)
    {
        // A null partProjectId acts as a wildcard; it does not select orders whose PartProjectId
        // is null, and this call cannot return only orders without a part project.
        var orders = await (await Repository.GetQueryableAsync())
            .Where(x => partProjectId == null || x.PartProjectId == partProjectId).ToListAsync();
        return new ListResultDto<CpmOrderDto>(orders.Select(MapToGetOutputDto).ToList());
    }

    public async Task<ListResultDto<CpmOrderDto>> GetAllListFilterAsync(GetAllListFilterDto input)
    {
        var orders = await (await Repository.GetQueryableAsync())
            .Where(x => input.ProjectId == null || x.ProjectId == input.ProjectId)
            .Where(x => input.UnitProjectId == null || x.UnitProjectId == input.UnitProjectId).ToListAsync();
        return new ListResultDto<CpmOrderDto>(orders.Select(MapToGetOutputDto).ToList());
    }
}
