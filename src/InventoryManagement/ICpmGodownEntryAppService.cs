/*
 * Contract that exposes only a paged listing of godown entries, with no create or update.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public interface ICpmGodownEntryAppService : IApplicationService
{
    Task<PagedResultDto<CpmGodownEntryDto>> GetListAsync(CpmGodownEntryGetListInput input);
}
