/*
 * Builds summary figures from order lines, records and monthly plans. The totals call sums Count
 * across all rows. The monthly list gives twelve entries for a year, and the progress list reuses
 * it and adds each month's planned total. The statement groups one month's records by code, with
 * sums per day and the ordered total for each code.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Cpm.Orders;
using Zalvotia.Ics.Cpm.Records;
using Zalvotia.Ics.Cpm.Reports.Day;
using Zalvotia.Ics.Cpm.Reports.Dtos;

namespace Zalvotia.Ics.Cpm.Reports;

public class CpmReportAppService(
    IRepository<CpmOrderDetail, Guid> orderDetailRepository,
    IRepository<CpmRecord, Guid> recordRepository,
    IRepository<CpmRecordPlan, Guid> recordPlanRepository) : ApplicationService, ICpmReportAppService
{
    public async Task<CpmReportCountDto> GetCountAsync()
    {
        return new CpmReportCountDto
        {
            OrderCount = await (await orderDetailRepository.GetQueryableAsync()).SumAsync(x => x.Count),
            RecordCount = await (await recordRepository.GetQueryableAsync()).SumAsync(x => x.Count)
        };
    }

    public async Task<List<CpmReportMonthlyDto>> GetMonthlyListAsync(CpmReportMonthlyRequestDto input)
    {
        // Loads the whole year's records and buckets them in memory, so months without records
        // still appear with Count 0; for example, records of 3 and 4 in March give Month 3 with
        // Count 7.
        var records = await (await recordRepository.GetQueryableAsync()).Where(x => x.RecordTime.Year == input.Year).ToListAsync();
        return Enumerable.Range(1, 12).Select(month => new CpmReportMonthlyDto
        {
            Month = month,
            Count = records.Where(x => x.RecordTime.Month == month).Sum(x => x.Count)
        }).ToList();
    }

    public async Task<List<CpmReportProgressDto>> GetProgressListAsync(CpmReportMonthlyRequestDto input)
    {
        var plans = await (await recordPlanRepository.GetQueryableAsync()).Where(x => x.Year == input.Year).ToListAsync();
        // PlanCount sums every plan for that month, so plans of 100 and 50 for May give 150.
        return (await GetMonthlyListAsync(input)).Select(monthly => new CpmReportProgressDto
        {
            Month = monthly.Month,
            PlanCount = plans.Where(x => x.Month == monthly.Month).Sum(x => x.Count),
            Count = monthly.Count
        }).ToList();
    }

    public async Task<List<CpmReportMonthlyStatementDto>> GetMonthlyStatementListAsync(CpmReportMonthlyRequestDto input)
    {
        var records = await (await recordRepository.GetQueryableAsync())
            .Where(x => x.RecordTime.Year == input.Year && x.RecordTime.Month == input.Month).OrderBy(x => x.RecordTime).ToListAsync();
        var orderDetails = await orderDetailRepository.GetQueryableAsync();
        var list = new List<CpmReportMonthlyStatementDto>();
        // Codes appear in the order of their first record, because the records are sorted by time
        // before grouping. Days within a code come in ascending order, and days without records
        // are absent. OrderCount sums that code across all order lines of every project, with one
        // query per code.
        foreach (var group in records.GroupBy(x => x.Code))
        {
            list.Add(new CpmReportMonthlyStatementDto
            {
                Code = group.Key,
                OrderCount = await orderDetails.Where(x => x.Code == group.Key).SumAsync(x => x.Count),
                Count = group.Sum(x => x.Count),
                Days = group.GroupBy(x => x.RecordTime.Day).Select(day => new CpmReportDayDto { Day = day.Key, Count = day.Sum(x => x.Count) }).ToList()
            });
        }
        return list;
    }
}
