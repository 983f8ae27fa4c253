/*
 * Exposes record-plan CRUD at /api/ics/cpm/records/record-plan, sharing the Records namespace with
 * the record controller but using a separate route and service. Every action forwards its
 * arguments untouched to ICpmRecordPlanAppService and returns that task. Behaviour such as
 * handling an unknown id is therefore decided by the service.
 */
using Zalvotia.Ics.Cpm.Records;
using Zalvotia.Ics.Cpm.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Records
{
    [RemoteService(IsEnabled = true, Name = "CpmCpmRecordPlan")]
    [Route("/api/ics/cpm/records/record-plan")]
    public class CpmRecordPlanController : CpmController, ICpmRecordPlanAppService
    {
        /// <summary>
        /// Injected plan service; there is no other state, and nothing is awaited here.
        /// </summary>
        private readonly ICpmRecordPlanAppService _service;

        public CpmRecordPlanController(ICpmRecordPlanAppService service)
        {
            _service = service;
        }

        [HttpPost]
[Route("")]
        public virtual Task<CpmRecordPlanDto> CreateAsync(CreateCpmRecordPlanDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpPut]
[Route("{id}")]
        public virtual Task<CpmRecordPlanDto> UpdateAsync(Guid id, UpdateCpmRecordPlanDto input)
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
        public virtual Task<CpmRecordPlanDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// Paged list with no unpaged all route, unlike the order and record controllers; paging
        /// and sorting fields come from the request DTO.
        /// </summary>
        [HttpGet]
[Route("")]
        public virtual Task<PagedResultDto<CpmRecordPlanDto>> GetListAsync(CpmRecordPlanPagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }
    }
}
