/*
 * Contract for four read-only reports: overall totals, monthly sums for a year, plan against
 * actual per month, and one month's statement by code.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Cpm.Reports.Dtos;

namespace Zalvotia.Ics.Cpm.Reports;

public interface ICpmReportAppService : IApplicationService
{
    Task<CpmReportCountDto> GetCountAsync();
    Task<List<CpmReportMonthlyDto>> GetMonthlyListAsync(CpmReportMonthlyRequestDto input);
    Task<List<CpmReportProgressDto>> GetProgressListAsync(CpmReportMonthlyRequestDto input);
    Task<List<CpmReportMonthlyStatementDto>> GetMonthlyStatementListAsync(CpmReportMonthlyRequestDto input);
}
