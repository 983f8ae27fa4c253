/*
 * Contract that adds two unpaged order listings to standard CRUD: one filtered by part project,
 * and one by project and unit project.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.Orders.Dtos;

namespace Zalvotia.Ics.Cpm.Orders;

public interface ICpmOrderAppService : ICrudAppService<CpmOrderDto, Guid, CmpOrderPagedAndSortedResultRequestDto, CreateCpmOrderDto, UpdateCpmOrderDto>
{
    Task<ListResultDto<CpmOrderDto>> GetAllListAsync(Guid? partProjectId = null);
    Task<ListResultDto<CpmOrderDto>> GetAllListFilterAsync(GetAllListFilterDto input);
}
