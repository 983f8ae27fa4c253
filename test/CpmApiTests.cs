/*
 * Integration tests that start the API in memory and drive its order, order-detail, import,
 * record, report and component endpoints over HTTP, then read the results back through other
 * endpoints. Each test builds its own factory, so each works on its own database file and sees no
 * other test's rows. The export test calls the Excel helper directly, without the HTTP host, and
 * reads the produced bytes back with the spreadsheet library.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Cpm.EntityFrameworkCore;
using Zalvotia.Ics.Cpm.Exports;
using Zalvotia.Ics.Cpm.InventoryManagement;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using Zalvotia.Ics.Cpm.Orders.Dtos;
using Zalvotia.Ics.Cpm.Records.Dtos;
using Zalvotia.Ics.Cpm.Reports.Dtos;

namespace Zalvotia.Ics.Cpm.Tests;

public class CpmApiTests
{
    /// <summary>
    /// Points the Default connection string at a new temporary file on every call, so each host
    /// starts with its own empty store.
    /// </summary>
    private static WebApplicationFactory<Program> NewApi() => new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));

    /// <summary>
    /// Reads the response body as T without checking the status code first.
    /// </summary>
    private static async Task<T> PostAsync<T>(HttpClient client, string url, object body) =>
        await (await client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();

    [Fact]
    public async Task Orders_with_details()
    {
        using var client = NewApi().CreateClient();
        const string orders = "/api/ics/cpm/orders/order", details = "/api/ics/cpm/orders/order-detail";
        var (projectId, unitProjectId, partProjectId) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var order = await PostAsync<CpmOrderDto>(client, orders, new CreateCpmOrderDto { ProjectId = projectId, UnitProjectId = unitProjectId, PartProjectId = partProjectId, Name = "a" });
        // The second order has a different unit project and no part project, so the filtered
        // queries below must leave it out.
        var other = await PostAsync<CpmOrderDto>(client, orders, new CreateCpmOrderDto { ProjectId = projectId, UnitProjectId = Guid.NewGuid(), Name = "b" });
        await client.PutAsJsonAsync($"{orders}/{order.Id}", new UpdateCpmOrderDto { ProjectId = projectId, UnitProjectId = unitProjectId, PartProjectId = partProjectId, Name = "c" });

        // Names are now "c" and "b", so sorting by name descending puts "c" first. The page holds
        // one item, but TotalCount still counts both orders.
        var page = await client.GetFromJsonAsync<PagedResultDto<CpmOrderDto>>($"{orders}?sorting=name desc&maxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("c", Assert.Single(page.Items).Name);
        Assert.Equal(order.Id, Assert.Single((await client.GetFromJsonAsync<ListResultDto<CpmOrderDto>>($"{orders}/all?partProjectId={partProjectId}")).Items).Id);
        Assert.Equal(order.Id, Assert.Single((await client.GetFromJsonAsync<ListResultDto<CpmOrderDto>>($"{orders}/allFilter?projectId={projectId}&unitProjectId={unitProjectId}")).Items).Id);

        // Code X is posted twice for the first order, and Z goes to the other order.
        foreach (var (orderId, code) in new[] { (order.Id, "X"), (order.Id, "Y"), (order.Id, "X"), (other.Id, "Z") })
            await PostAsync<CpmOrderDetailDto>(client, details, new CreateCpmOrderDetailDto { OrderId = orderId, Code = code, Count = 1 });
        // Gives 3, not 2, because the duplicate X is stored as its own detail.
        Assert.Equal(3, (await client.GetFromJsonAsync<ListResultDto<CpmOrderDetailDto>>($"{details}/all?orderId={order.Id}")).Items.Count);
        // The code list holds distinct codes: the second X collapses into one entry, and Z is
        // dropped because its order has another unit project. Order() sorts the result, so the
        // assertion does not depend on the order the server returns.
        Assert.Equal(["X", "Y"], (await client.GetFromJsonAsync<List<string>>($"{details}/code-list?projectId={projectId}&unitProjectId={unitProjectId}")).Order());

        await client.DeleteAsync($"{orders}/{order.Id}");
        // After the delete, fetching the same id answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{orders}/{order.Id}")).StatusCode);
    }

    [Fact]
    public async Task Import_saves_the_sheets_rows()
    {
        using var client = NewApi().CreateClient();
        // Runs once with the .xls format and once with .xlsx. Both uploads carry the same file
        // name.
        foreach (IWorkbook workbook in new IWorkbook[] { new HSSFWorkbook(), new XSSFWorkbook() })
        {
            // A new order for each workbook keeps the two runs' details apart.
            var order = await PostAsync<CpmOrderDto>(client, "/api/ics/cpm/orders/order", new CreateCpmOrderDto { Name = "a" });
            var sheet = workbook.CreateSheet();
            sheet.CreateRow(0).CreateCell(0).SetCellValue("header");
            // Rows 1 and 2 are left out, and each data row holds the code in column 0 and the
            // count in column 2. The expected result of 2 shows that the header and the gaps are
            // not saved.
            foreach (var (row, code, count) in new[] { (3, "A", 2), (4, "B", 5) })
            {
                var cells = sheet.CreateRow(row);
                cells.CreateCell(0).SetCellValue(code);
                cells.CreateCell(2).SetCellValue(count);
            }
            var stream = new MemoryStream();
            workbook.Write(stream);
            var form = new MultipartFormDataContent { { new ByteArrayContent(stream.ToArray()), "file", "details.xls" } };
            Assert.Equal(2, await (await client.PostAsync($"/api/ics/cpm/import/order-detail/{order.Id}", form)).Content.ReadFromJsonAsync<int>());
            var details = (await client.GetFromJsonAsync<ListResultDto<CpmOrderDetailDto>>($"/api/ics/cpm/orders/order-detail/all?orderId={order.Id}")).Items;
            Assert.Equal(["A 2", "B 5"], details.Select(x => $"{x.Code} {x.Count}").Order());
        }
    }

    [Fact]
    public async Task Records_and_plans_come_back_in_the_reports()
    {
        using var client = NewApi().CreateClient();
        // The 2025 record lets the year filters be checked, and the two March 5 records land on
        // the same day.
        foreach (var (code, count, time) in new[] { ("A", 3, "2026-03-05T08:00"), ("A", 4, "2026-03-05T17:00"), ("B", 2, "2026-03-07T08:00"), ("A", 5, "2026-04-01T08:00"), ("A", 9, "2025-03-05T08:00") })
            await PostAsync<CpmRecordDto>(client, "/api/ics/cpm/records/record", new CreateCpmRecordDto { Code = code, Count = count, RecordTime = DateTime.Parse(time) });
        await PostAsync<CpmRecordPlanDto>(client, "/api/ics/cpm/records/record-plan", new CreateCpmRecordPlanDto { Year = 2026, Month = 3, Count = 20 });
        // This detail has no order, and its count still feeds the order totals below.
        await PostAsync<CpmOrderDetailDto>(client, "/api/ics/cpm/orders/order-detail", new CreateCpmOrderDetailDto { Code = "A", Count = 30 });

        const string reports = "/api/ics/cpm/reports";
        var counts = await client.GetFromJsonAsync<CpmReportCountDto>($"{reports}/count");
        // 30 is the one detail's count. 23 is 3+4+2+5+9, which counts records from every year.
        Assert.Equal((30, 23), (counts.OrderCount, counts.RecordCount));
        // Index 2 is March: 3+4+2 = 9. The 2025 record of 9 is not counted.
        Assert.Equal(9, (await client.GetFromJsonAsync<List<CpmReportMonthlyDto>>($"{reports}/monthly?year=2026"))[2].Count);
        var progress = await client.GetFromJsonAsync<List<CpmReportProgressDto>>($"{reports}/progress?year=2026");
        // March has the plan of 20 against 9 recorded. April has no plan, so it shows 0 against 5.
        Assert.Equal([(3, 20, 9), (4, 0, 5)], progress.Skip(2).Take(2).Select(x => (x.Month, x.PlanCount, x.Count)));
        var statement = await client.GetFromJsonAsync<List<CpmReportMonthlyStatementDto>>($"{reports}/statement?year=2026&month=3");
        // For March, A has 30 ordered and 3+4 = 7 recorded, all on day 5. B has no order detail,
        // so it shows 0 ordered and 2 recorded on day 7.
        Assert.Equal(["A 30 7 5:7", "B 0 2 7:2"], statement.Select(x => $"{x.Code} {x.OrderCount} {x.Count} {string.Join(",", x.Days.Select(d => $"{d.Day}:{d.Count}"))}").Order());
    }

    [Fact]
    public async Task Warehoused_components_are_numbered_per_project_in_entry_order()
    {
        // The factory is kept in a variable so its services can seed the database directly.
        using var api = NewApi();
        using var client = api.CreateClient();
        var (projectId, otherProjectId) = (Guid.NewGuid(), Guid.NewGuid());
        using (var scope = api.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<CpmDbContext>();
            // B is added before A but entered later. C belongs to another project, and D has day
            // 0, so it gets no warehouse entry.
            foreach (var (project, code, day) in new[] { (projectId, "B", 3), (projectId, "A", 1), (otherProjectId, "C", 2), (projectId, "D", 0) })
            {
                var component = new CpmComponent { ProjectId = project, Code = code };
                db.Add(component);
                if (day > 0) db.Add(new CpmGodownEntry { ProjectId = project, ComponentId = component.Id, EntryTime = new DateTime(2026, 1, day) });
            }
            db.SaveChanges();
        }

        const string components = "/api/cpm/InventoryManagement/cpm-component";
        await client.PostAsync($"{components}/test", null);
        var list = await client.GetFromJsonAsync<PagedResultDto<CpmComponentYRKDto>>($"{components}/getListYRK?projectId={projectId}");
        // Only this project's entered components come back, numbered by entry time: A, entered Jan
        // 1, gets 1 and B, entered Jan 3, gets 2. C and D are absent.
        Assert.Equal(["A 1 1", "B 2 3"], list.Items.Select(x => $"{x.Code} {x.InCodeNo} {x.EntryTime.Day}"));
    }

    [Fact]
    public async Task Export_helper_fills_a_template_and_builds_a_statement()
    {
        var template = Path.GetTempFileName();
        var workbook = new XSSFWorkbook();
        workbook.CreateSheet().CreateRow(0).CreateCell(0).SetCellValue("kept");
        using (var file = File.Create(template)) workbook.Write(file);
        object[] values = ["text", 7, 2.5];
        // The asserted cells show the callback's j picking values[0..2] for row index 2, columns 1
        // to 3.
        var filled = new XSSFWorkbook(new MemoryStream(await ExcelStatementHelper.GetExportDataAsync(template, 0, 2, 1, 1, 3, (i, j) => values[j]))).GetSheetAt(0);
        var row = filled.GetRow(2);
        // The cell written into the template before the call, "kept" in row 0, survives the fill.
        // The string stays text and the numbers stay numeric.
        Assert.Equal(("kept", "text", 7, 2.5), (filled.GetRow(0).GetCell(0).StringCellValue, row.GetCell(1).StringCellValue, row.GetCell(2).NumericCellValue, row.GetCell(3).NumericCellValue));

        var statement = new HSSFWorkbook(new MemoryStream(await ExcelStatementHelper.GetStatementExportDataAsync("Title",
            [new() { Title = "Code", FirstRow = 1, LastRow = 2, Width = 4 }], [new() { Title = "Day 1", Width = 2 }], 2, 6, (i, j) => i * 10 + j))).GetSheetAt(0);
        Assert.Equal(["Title", "Code", "Day 1"], new[] { (0, 0), (1, 0), (2, 5) }.Select(c => statement.GetRow(c.Item1).GetCell(c.Item2).StringCellValue));
        // Row 3, column 0 holds 0 (i=0, j=0) and row 4, column 5 holds 15 (i=1, j=5). Data thus
        // starts under the header rows, with i counting rows and j columns.
        Assert.Equal((0, 15), (statement.GetRow(3).GetCell(0).NumericCellValue, statement.GetRow(4).GetCell(5).NumericCellValue));
    }
}
