using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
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

    // The importers leave text fields unset (Name1, Hole, ...): a string column is not required for being non-nullable.
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        configurationBuilder.Conventions.Remove(typeof(NonNullableReferencePropertyConvention));
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        modelBuilder.Entity<StretchRecord>().HasIndex(r => new { r.DeviceNo, r.BridgeNo });
        modelBuilder.Entity<StretchDetail>().HasIndex(d => d.RecordId);
    }
}
