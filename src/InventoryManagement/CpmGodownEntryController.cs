/*
 * Serves a paged list of godown entries at GET on the controller's base route. It hands the bound
 * query input to the injected application service and returns that service's task unchanged; it
 * exposes no other operations.
 */
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Cpm.InventoryManagement;
    [RemoteService(true,Name ="CpmGodownEntry")]
    [Route("/api/cpm/InventoryManagement/godownEntry")]
    public class CpmGodownEntryController : CpmController
    {
        private readonly ICpmGodownEntryAppService _service;
        public CpmGodownEntryController(ICpmGodownEntryAppService service)
        {
            _service = service;
        }
       
        [HttpGet]
        [Route("")]
        public Task<PagedResultDto<CpmGodownEntryDto>> GetListAsync(CpmGodownEntryGetListInput input)
        {
            return _service.GetListAsync(input);
        }
    }
