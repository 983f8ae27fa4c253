/*
 * Serves read-only report queries at /api/ics/cpm/reports, each forwarded unchanged to
 * ICpmReportAppService. The count endpoint takes no input. The monthly, progress and statement
 * endpoints all take the same CpmReportMonthlyRequestDto and differ only in the service method
 * called and the result type.
 */
using Zalvotia.Ics.Cpm.Reports;
using Zalvotia.Ics.Cpm.Reports.Day;
using Zalvotia.Ics.Cpm.Reports.Dtos;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.Reports
{
    [RemoteService(IsEnabled = true, Name = "CpmReport")]
    [Route("/api/ics/cpm/reports")]
    public class CpmReportController : CpmController, ICpmReportAppService
    {
        /// <summary>
        /// Injected report service; the controller adds no filtering or caching of its own.
        /// </summary>
        private readonly ICpmReportAppService _service;

        public CpmReportController(ICpmReportAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// No parameters: the counts come entirely from the service.
        /// </summary>
        [HttpGet]
        [Route("count")]
        public Task<CpmReportCountDto> GetCountAsync()
        {
            return _service.GetCountAsync();
        }
        /// <summary>
        /// 按月查询
        /// </summary>
        [HttpGet]
        [Route("monthly")]
        public Task<List<CpmReportMonthlyDto>> GetMonthlyListAsync(CpmReportMonthlyRequestDto input)
        {
            return _service.GetMonthlyListAsync(input);
        }
        /// <summary>
        /// 查询计划
        /// </summary>
        [HttpGet]
        [Route("progress")]
        public Task<List<CpmReportProgressDto>> GetProgressListAsync(CpmReportMonthlyRequestDto input)
        {
            return _service.GetProgressListAsync(input);
        }
        /// <summary>
        /// Same request type as the monthly and progress queries, but the service returns statement
        /// rows instead.
        /// </summary>
        [HttpGet]
        [Route("statement")]
        public Task<List<CpmReportMonthlyStatementDto>> GetMonthlyStatementListAsync(CpmReportMonthlyRequestDto input)
        {
            return _service.GetMonthlyStatementListAsync(input);
        }
    }
}
