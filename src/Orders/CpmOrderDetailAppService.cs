/*
 * CRUD service for order lines. It can narrow the inherited paged list to one order, and it can
 * look up the distinct codes ordered within a project and unit project.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.Orders.Dtos;

namespace Zalvotia.Ics.Cpm.Orders;

public class CpmOrderDetailAppService(IRepository<CpmOrderDetail, Guid> repository, IRepository<CpmOrder, Guid> orderRepository)
    : CrudAppService<CpmOrderDetail, CpmOrderDetailDto, Guid, CmpOrderDetailPagedAndSortedResultRequestDto, CreateCpmOrderDetailDto, UpdateCpmOrderDetailDto>(repository),
        ICpmOrderDetailAppService
{
    /// <summary>
    /// This filter applies before the base list adds sorting and paging, so OrderId also limits
    /// TotalCount; a null OrderId keeps every line.
    /// </summary>
    protected override async Task<IQueryable<CpmOrderDetail>> CreateFilteredQueryAsync(CmpOrderDetailPagedAndSortedResultRequestDto input) =>
        (await base.CreateFilteredQueryAsync(input)).Where(x => input.OrderId == null || x.OrderId == input.OrderId);

    public async Task<ListResultDto<CpmOrderDetailDto>> GetAllListAsync(Guid? orderId)
    {
        var details = await (await Repository.GetQueryableAsync()).Where(x => orderId == null || x.OrderId == orderId).ToListAsync();
        return new ListResultDto<CpmOrderDetailDto>(details.Select(MapToGetOutputDto).ToList());
    }

    /// <summary>
    /// Joins lines to their orders so the project filter can apply. A code that appears in several
    /// lines or orders is returned once, and lines without a matching order are dropped.
    /// </summary>
    public async Task<List<string>> GetCodeListAsync(Guid projectId, Guid unitProjectId)
    {
        return await (from detail in await Repository.GetQueryableAsync()
                      join order in await orderRepository.GetQueryableAsync() on detail.OrderId equals order.Id
                      where order.ProjectId == projectId && order.UnitProjectId == unitProjectId
                      select detail.Code).Distinct().ToListAsync();
    }
}
