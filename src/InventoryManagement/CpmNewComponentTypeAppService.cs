/*
 * Inherits standard create, read, update, delete and paged listing for component types from the
 * CRUD base, and adds one unpaged call. GetAllListAsync loads every row with no filter or
 * ordering, so the result order is whatever the database returns.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmNewComponentTypeAppService(IRepository<CpmNewComponentType, Guid> repository)
    : CrudAppService<CpmNewComponentType, CpmNewComponentTypeDto, Guid, CpmNewComponentTypeGetListInput, CreateCpmNewComponentTypeDto, UpdateCpmNewComponentTypeDto>(repository),
        ICpmNewComponentTypeAppService
{
    public async Task<ListResultDto<CpmNewComponentTypeDto>> GetAllListAsync()
    {
        var types = await (await Repository.GetQueryableAsync()).ToListAsync();
        return new ListResultDto<CpmNewComponentTypeDto>(types.Select(MapToGetOutputDto).ToList());
    }
}
