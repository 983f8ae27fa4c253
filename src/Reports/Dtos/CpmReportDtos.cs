/*
 * Report input and output shapes. The request carries Year and Month, but only the statement reads
 * Month; the monthly and progress lists use Year alone. The progress shape extends the monthly
 * pair with the planned total.
 */
using Zalvotia.Ics.Cpm.Reports.Day;

namespace Zalvotia.Ics.Cpm.Reports.Dtos;

public class CpmReportCountDto
{
    public int OrderCount { get; set; }
    public int RecordCount { get; set; }
}

public class CpmReportMonthlyRequestDto
{
    public int Year { get; set; }
    public int Month { get; set; }
}

public class CpmReportMonthlyDto
{
    public int Month { get; set; }
    public int Count { get; set; }
}

public class CpmReportProgressDto : CpmReportMonthlyDto
{
    public int PlanCount { get; set; }
}

public class CpmReportMonthlyStatementDto
{
    public string Code { get; set; }
    public int OrderCount { get; set; }
    public int Count { get; set; }
    public List<CpmReportDayDto> Days { get; set; }
}
