/*
 * Contract that adds an unpaged full listing to the standard CRUD operations for component types.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public interface ICpmNewComponentTypeAppService : ICrudAppService<CpmNewComponentTypeDto, Guid, CpmNewComponentTypeGetListInput, CreateCpmNewComponentTypeDto, UpdateCpmNewComponentTypeDto>
{
    Task<ListResultDto<CpmNewComponentTypeDto>> GetAllListAsync();
}
