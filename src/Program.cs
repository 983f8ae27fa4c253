/*
 * Starts the web host: it registers services through the host module, creates the SQLite database
 * if it is absent, then maps controllers and runs.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Cpm;
using Zalvotia.Ics.Cpm.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<CpmHttpApiHostModule>();
var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated does nothing once the database exists, so later entity changes are not applied
    // to it.
    scope.ServiceProvider.GetRequiredService<CpmDbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();

namespace Zalvotia.Ics.Cpm
{
    [DependsOn(typeof(CpmHttpApiModule))]
    public class CpmHttpApiHostModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddDbContext<CpmDbContext>((services, options) =>
                options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
            // Lets repositories that ask for DbContext receive the same scoped CpmDbContext.
            context.Services.AddScoped<DbContext>(services => services.GetRequiredService<CpmDbContext>());
            context.Services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
        }
    }
}
