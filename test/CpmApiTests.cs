using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Cpm.Orders.Dtos;

namespace Zalvotia.Ics.Cpm.Tests;

public class CpmApiTests
{
    private static WebApplicationFactory<Program> NewApi() => new WebApplicationFactory<Program>()
        .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));

    private static async Task<T> PostAsync<T>(HttpClient client, string url, object body) =>
        await (await client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();

    [Fact]
    public async Task Orders_with_details()
    {
        using var client = NewApi().CreateClient();
        const string orders = "/api/ics/cpm/orders/order", details = "/api/ics/cpm/orders/order-detail";
        var (projectId, unitProjectId, partProjectId) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var order = await PostAsync<CpmOrderDto>(client, orders, new CreateCpmOrderDto { ProjectId = projectId, UnitProjectId = unitProjectId, PartProjectId = partProjectId, Name = "a" });
        var other = await PostAsync<CpmOrderDto>(client, orders, new CreateCpmOrderDto { ProjectId = projectId, UnitProjectId = Guid.NewGuid(), Name = "b" });
        await client.PutAsJsonAsync($"{orders}/{order.Id}", new UpdateCpmOrderDto { ProjectId = projectId, UnitProjectId = unitProjectId, PartProjectId = partProjectId, Name = "c" });

        var page = await client.GetFromJsonAsync<PagedResultDto<CpmOrderDto>>($"{orders}?sorting=name desc&maxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("c", Assert.Single(page.Items).Name);
        Assert.Equal(order.Id, Assert.Single((await client.GetFromJsonAsync<ListResultDto<CpmOrderDto>>($"{orders}/all?partProjectId={partProjectId}")).Items).Id);
        Assert.Equal(order.Id, Assert.Single((await client.GetFromJsonAsync<ListResultDto<CpmOrderDto>>($"{orders}/allFilter?projectId={projectId}&unitProjectId={unitProjectId}")).Items).Id);

        foreach (var (orderId, code) in new[] { (order.Id, "X"), (order.Id, "Y"), (order.Id, "X"), (other.Id, "Z") })
            await PostAsync<CpmOrderDetailDto>(client, details, new CreateCpmOrderDetailDto { OrderId = orderId, Code = code, Count = 1 });
        Assert.Equal(3, (await client.GetFromJsonAsync<ListResultDto<CpmOrderDetailDto>>($"{details}/all?orderId={order.Id}")).Items.Count);
        Assert.Equal(["X", "Y"], (await client.GetFromJsonAsync<List<string>>($"{details}/code-list?projectId={projectId}&unitProjectId={unitProjectId}")).Order());

        await client.DeleteAsync($"{orders}/{order.Id}");
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{orders}/{order.Id}")).StatusCode);
    }
}
