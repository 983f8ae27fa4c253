/*
 * Exposes record operations at /api/ics/cpm/records/record by implementing ICpmRecordAppService
 * and handing each call, arguments unchanged, to the injected service. Create and update take
 * separate input DTOs, and paging and sorting come through
 * CpmRecordPagedAndSortedResultRequestDto. No result is altered on the way back.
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
    [RemoteService(IsEnabled = true, Name = "CpmCpmRecord")]
    [Route("/api/ics/cpm/records/record")]
    public class CpmRecordController : CpmController, ICpmRecordAppService
    {
        /// <summary>
        /// Sole dependency; each action is a one-line pass-through to it.
        /// </summary>
        private readonly ICpmRecordAppService _service;

        public CpmRecordController(ICpmRecordAppService service)
        {
            _service = service;
        }

        [HttpPost]
[Route("")]
        public virtual Task<CpmRecordDto> CreateAsync(CreateCpmRecordDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpPut]
[Route("{id}")]
        public virtual Task<CpmRecordDto> UpdateAsync(Guid id, UpdateCpmRecordDto input)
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
        public virtual Task<CpmRecordDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        [HttpGet]
[Route("")]
        public virtual Task<PagedResultDto<CpmRecordDto>> GetListAsync(CpmRecordPagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }
        /// <summary>
        /// 根据子项id查询关联记录
        /// </summary>
        [HttpGet]
        [Route("all")]
        public Task<ListResultDto<CpmRecordDto>> GetAllListAsync(Guid projectId,Guid unitProjectId)
        {
            // Both ids are required in this signature, unlike the optional project id on the order
            // list, and reach the service in the same order. GET .../record/all lands here, not in
            // GetAsync, because a literal segment ranks above {id}.
            return _service.GetAllListAsync(projectId, unitProjectId);
        }
    }
}
