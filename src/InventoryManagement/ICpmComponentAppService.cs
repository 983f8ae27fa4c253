/*
 * Contract for component queries and the numbering job; the job takes no input and returns
 * nothing, and it renumbers components of all projects from their godown entries.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public interface ICpmComponentAppService : IApplicationService
{
    Task<PagedResultDto<CpmComponentDto>> GetListAsync(CpmComponentGetListInput input);
    Task<ListResultDto<CpmComponentDto>> GetAllStateListAsync(CpmComponentGetStateListInput input);
    Task<PagedResultDto<CpmComponentYRKDto>> GetListYRKAsync(CpmComponentGetYRKListInput input);
    Task ProjectInCodeNoAsync();
}
