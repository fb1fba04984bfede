/*
 * Maps the four tables of devices, records, details and temporary details. It adds two non-unique
 * indexes, which support the record lookups by device and bridge and the detail lookups by parent
 * record.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Stretch.Clients;
using Zalvotia.Ics.Stretch.Records;

namespace Zalvotia.Ics.Stretch.EntityFrameworkCore;

/// <summary>
/// The module's tables on SQLite; the host's connection string "Default" points at the file.
/// </summary>
public class StretchDbContext : DbContext
{
    public DbSet<StretchClient> StretchClients { get; set; }
    public DbSet<StretchRecord> StretchRecords { get; set; }
    public DbSet<StretchDetail> StretchDetails { get; set; }
    public DbSet<StretchTemporaryDetail> StretchTemporaryDetails { get; set; }

    public StretchDbContext(DbContextOptions<StretchDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // Composite index; its column order makes it usable for DeviceNo-only lookups as well.
        modelBuilder.Entity<StretchRecord>().HasIndex(r => new { r.DeviceNo, r.BridgeNo });
        // Serves StretchDetailAppService.GetAllListAsync, which filters details by RecordId.
        modelBuilder.Entity<StretchDetail>().HasIndex(d => d.RecordId);
    }
}
