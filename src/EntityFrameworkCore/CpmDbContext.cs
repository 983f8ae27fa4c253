/*
 * Entity Framework Core context with one set for each of the seven entity types in the inventory,
 * order, record and plan areas. The host registers it with SQLite, and the generic repositories
 * reach their tables through it.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Cpm.InventoryManagement;
using Zalvotia.Ics.Cpm.Orders;
using Zalvotia.Ics.Cpm.Records;

namespace Zalvotia.Ics.Cpm.EntityFrameworkCore;

public class CpmDbContext(DbContextOptions<CpmDbContext> options) : DbContext(options)
{
    public DbSet<CpmOrder> CpmOrders { get; set; }
    public DbSet<CpmOrderDetail> CpmOrderDetails { get; set; }
    public DbSet<CpmRecord> CpmRecords { get; set; }
    public DbSet<CpmRecordPlan> CpmRecordPlans { get; set; }
    public DbSet<CpmNewComponentType> CpmNewComponentTypes { get; set; }
    public DbSet<CpmComponent> CpmComponents { get; set; }
    public DbSet<CpmGodownEntry> CpmGodownEntries { get; set; }
}
