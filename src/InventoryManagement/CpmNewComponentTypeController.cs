/*
 * Maps HTTP routes onto the new component type application service. The controller implements the
 * same interface and forwards every call unchanged to the injected service, adding only routes and
 * HTTP verbs.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Cpm.InventoryManagement;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

[RemoteService(Name = "CpmCpmNewComponentType")]
[Route("/api/cpm/InventoryManagement/newComponentType")]
public class CpmNewComponentTypeController : CpmController, ICpmNewComponentTypeAppService
{
    /// <summary>
    /// All behaviour, including validation and persistence, lives behind this service; the
    /// controller adds none of its own.
    /// </summary>
    private readonly ICpmNewComponentTypeAppService _service;

    public CpmNewComponentTypeController(ICpmNewComponentTypeAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("")]
    public Task<CpmNewComponentTypeDto> CreateAsync(CreateCpmNewComponentTypeDto input)
    {
        return _service.CreateAsync(input);
    }


    [HttpDelete]
    [Route("{id}")]
    public Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }

    [HttpGet]
    [Route("{id}")]
    public Task<CpmNewComponentTypeDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// Returns one page shaped by the input's paging and filter values, while GetAllListAsync at
    /// the "all" route takes no input and returns a plain list result.
    /// </summary>
    [HttpGet]
    [Route("")]
    public Task<PagedResultDto<CpmNewComponentTypeDto>> GetListAsync(CpmNewComponentTypeGetListInput input)
    {
        return _service.GetListAsync(input);
    }

    [HttpGet]
    [Route("all")]
    public Task<ListResultDto<CpmNewComponentTypeDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }

    /// <summary>
    /// The id comes from the route segment, so the same path serves get, update and delete,
    /// distinguished only by verb.
    /// </summary>
    [HttpPut]
    [Route("{id}")]
    public Task<CpmNewComponentTypeDto> UpdateAsync(Guid id, UpdateCpmNewComponentTypeDto input)
    {
        return _service.UpdateAsync(id, input);
    }
}
