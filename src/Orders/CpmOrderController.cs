/*
 * Exposes order operations over HTTP under /api/ics/cpm/orders/order. The controller implements
 * ICpmOrderAppService itself and forwards every call unchanged to the injected implementation,
 * returning its task directly. Any checks and mapping therefore live in that service.
 */
using Zalvotia.Ics.Cpm.Orders;
using Zalvotia.Ics.Cpm.Orders.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Orders
{
    [RemoteService(IsEnabled = true, Name = "CpmCpmOrder")]
    [Route("/api/ics/cpm/orders/order")]
    public class CpmOrderController : CpmController, ICpmOrderAppService
    {
        /// <summary>
        /// Injected application service; the controller keeps no other state.
        /// </summary>
        private readonly ICpmOrderAppService _service;

        public CpmOrderController(ICpmOrderAppService service)
        {
            _service = service;
        }

        [HttpPost]
[Route("")]
        public virtual Task<CpmOrderDto> CreateAsync(CreateCpmOrderDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpPut]
[Route("{id}")]
        public virtual Task<CpmOrderDto> UpdateAsync(Guid id, UpdateCpmOrderDto input)
        {
            return _service.UpdateAsync(id, input);
        }

        [HttpDelete]
[Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        [HttpGet]
[Route("{id}")]
        public virtual Task<CpmOrderDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        [HttpGet]
[Route("")]
        public virtual Task<PagedResultDto<CpmOrderDto>> GetListAsync(CmpOrderPagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }

        /// <summary>
        /// The literal segment all outranks the {id} template, so GET .../order/all reaches this
        /// method rather than GetAsync; omitting partProjectId passes null on to the service.
        /// </summary>
        [HttpGet]
        [Route("all")]
        public Task<ListResultDto<CpmOrderDto>> GetAllListAsync(Guid? partProjectId= null)
        {
            return _service.GetAllListAsync(partProjectId);
        }
        /// <summary>
        /// The same literal-over-parameter rule lets allFilter bypass {id}; the filter fields
        /// arrive in GetAllListFilterDto.
        /// </summary>
        [HttpGet]
[Route("allFilter")]
        public Task<ListResultDto<CpmOrderDto>> GetAllListFilterAsync(GetAllListFilterDto input)
        {
            return _service.GetAllListFilterAsync(input);
        }
    }
}
