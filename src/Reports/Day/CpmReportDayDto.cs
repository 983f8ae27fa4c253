/*
 * One day of a month and the count summed for it.
 */
namespace Zalvotia.Ics.Cpm.Reports.Day;

public class CpmReportDayDto
{
    public int Day { get; set; }
    public int Count { get; set; }
}
