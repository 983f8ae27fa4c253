/*
 * Contract that adds to standard CRUD for order lines an unpaged listing for one order and a
 * distinct-code lookup for a project and unit project.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.Orders.Dtos;

namespace Zalvotia.Ics.Cpm.Orders;

public interface ICpmOrderDetailAppService : ICrudAppService<CpmOrderDetailDto, Guid, CmpOrderDetailPagedAndSortedResultRequestDto, CreateCpmOrderDetailDto, UpdateCpmOrderDetailDto>
{
    Task<ListResultDto<CpmOrderDetailDto>> GetAllListAsync(Guid? orderId);
    Task<List<string>> GetCodeListAsync(Guid projectId, Guid unitProjectId);
}
