/*
 * Maps create, read, update, delete and list operations for order details onto HTTP verbs under
 * one route prefix, forwarding each call unchanged to the injected order-detail service. Actions
 * that share a route are told apart by verb: POST and GET at the base route create and list, while
 * PUT, DELETE and GET on {id} update, remove and fetch one record.
 */
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using Zalvotia.Ics.Cpm.Orders.Dtos;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Cpm.Orders;

[RemoteService(true, Name = "CpmCpmOrderDetail")]
[Microsoft.AspNetCore.Mvc.Route("/api/ics/cpm/orders/order-detail")]
public class CpmOrderDetailController : CpmController
{
    private readonly ICpmOrderDetailAppService _service;

    public CpmOrderDetailController(ICpmOrderDetailAppService service)
    {
        _service = service;
    }

    [Microsoft.AspNetCore.Mvc.HttpPost]
    [Microsoft.AspNetCore.Mvc.Route("")]
    public virtual Task<CpmOrderDetailDto> CreateAsync(CreateCpmOrderDetailDto input)
    {
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// The id is taken from the route segment and passed alongside the body DTO, so the service
    /// receives both.
    /// </summary>
    [Microsoft.AspNetCore.Mvc.HttpPut]
    [Microsoft.AspNetCore.Mvc.Route("{id}")]
    public virtual Task<CpmOrderDetailDto> UpdateAsync(Guid id, UpdateCpmOrderDetailDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [Microsoft.AspNetCore.Mvc.HttpDelete]
    [Microsoft.AspNetCore.Mvc.Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }

    [Microsoft.AspNetCore.Mvc.HttpGet]
    [Microsoft.AspNetCore.Mvc.Route("{id}")]
    public virtual Task<CpmOrderDetailDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    [Microsoft.AspNetCore.Mvc.HttpGet]
    [Microsoft.AspNetCore.Mvc.Route("")]
    public virtual Task<PagedResultDto<CpmOrderDetailDto>> GetListAsync(CmpOrderDetailPagedAndSortedResultRequestDto input)
    {
        return _service.GetListAsync(input);
    }

    /// <summary>
    /// orderId is nullable, so a request without it passes null on to the service.
    /// </summary>
    [Microsoft.AspNetCore.Mvc.HttpGet]
    [Microsoft.AspNetCore.Mvc.Route("all")]
    public Task<ListResultDto<CpmOrderDetailDto>> GetAllListAsync(Guid? orderId)
    {
        return _service.GetAllListAsync(orderId);
    }

    /// <summary>
    /// Both ids are read from the request query rather than the route, and the result is a plain
    /// List&lt;string&gt; instead of an ABP result wrapper.
    /// </summary>
    [Microsoft.AspNetCore.Mvc.Route("code-list")]
    [HttpGet]
    public Task<List<string>> GetCodeListAsync(Guid projectId, Guid unitProjectId)
    {
        return _service.GetCodeListAsync(projectId, unitProjectId);
    }
}
