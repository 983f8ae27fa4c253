/*
 * Exposes component inventory queries over HTTP under one route prefix. Each action passes its
 * bound input straight to the injected component application service and returns that service's
 * task unawaited, so the framework does the awaiting. No validation, mapping or other logic
 * happens here.
 */
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using Volo.Abp.Application.Dtos;
using System.Threading.Tasks;
using Volo.Abp;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

    [RemoteService(true, Name = "CpmCpmComponent")]
    [Route("/api/cpm/InventoryManagement/cpm-component")]
    public class CpmComponentController: CpmController
    {
        private readonly ICpmComponentAppService _service;

        public CpmComponentController(ICpmComponentAppService service)
        {
            _service = service;
        }

        [HttpGet]
        [Route("")]
        public Task<PagedResultDto<CpmComponentDto>> GetListAsync(CpmComponentGetListInput input)
        {
            return _service.GetListAsync(input);
        }
        /// <summary>
        /// Unlike the paged list at the base route, this returns an unpaged ListResultDto from the
        /// allStateList sub-route, filtered by its own input type.
        /// </summary>
        [HttpGet]
         [Route("allStateList")]
        public Task<ListResultDto<CpmComponentDto>> GetAllStateListAsync(CpmComponentGetStateListInput input)
        {
            return _service.GetAllStateListAsync(input);
        }
        [HttpGet]
        [Route("getListYRK")]
        public  Task<PagedResultDto<CpmComponentYRKDto>> GetListYRKAsync(CpmComponentGetYRKListInput input)
        {
            return _service.GetListYRKAsync(input);
        }

        /// <summary>
        /// A POST with no input and no result value, so the caller learns only whether the service
        /// call succeeded or threw.
        /// </summary>
        [HttpPost]
        [Route("test")]
        public virtual Task ProjectInCodeNoAsync()
        {
            return _service.ProjectInCodeNoAsync();
        }
    }
