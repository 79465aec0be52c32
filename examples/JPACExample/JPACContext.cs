using MELVATIA.Common.Helpers;
using MELVATIA.Model.JPAC;
using MELVATIA.Model.JPAC.SerializedObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace JPACExample
{
    /// <summary>
    /// The data layer's part: maps the JPAC model to a SQLite file. Keys, relations and precision come from
    /// the model's attributes; each SerializedObjects value is one JSON text column.
    /// </summary>
    public class JPACContext : DbContext
    {
        /// <summary>
        /// The SQLite file this context opens. Each new context opens it again, so the blocks in
        /// Program and the tests read from the file and not from another context's tracker.
        /// </summary>
        private readonly string _path;

        public JPACContext(string path)
        {
            _path = path;
        }

        public DbSet<Project> Projects { get; set; }
        public DbSet<WBS> WBSs { get; set; }
        public DbSet<WBSTask> WBSTasks { get; set; }
        public DbSet<WBSChange> WBSChanges { get; set; }
        public DbSet<WBSUpdatePeriod> WBSUpdatePeriods { get; set; }
        public DbSet<WBSTaskNote> WBSTaskNotes { get; set; }
        public DbSet<ProjectIECR> ProjectIECRs { get; set; }
        public DbSet<EntityChangeTracker> EntityChangeTrackers { get; set; }
        public DbSet<APILog> APILogs { get; set; }
        public DbSet<SystemLog> SystemLogs { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite($"Data Source={_path}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Only the properties listed here are stored as JSON text. A new SerializedObjects
            // property needs a line of its own here.
            Json(modelBuilder.Entity<Project>().Property(p => p.Data));
            Json(modelBuilder.Entity<WBS>().Property(p => p.Data));
            Json(modelBuilder.Entity<WBSChange>().Property(p => p.Data));
            Json(modelBuilder.Entity<WBSTask>().Property(p => p.NamesData));
            Json(modelBuilder.Entity<WBSTask>().Property(p => p.VersionsData));
            Json(modelBuilder.Entity<WBSUpdatePeriod>().Property(p => p.PercentCompleteData));
            Json(modelBuilder.Entity<WBSUpdatePeriod>().Property(p => p.AccountingHoursData));
            Json(modelBuilder.Entity<WBSUpdatePeriod>().Property(p => p.SummaryData));
        }

        /// <summary>
        /// Stores the value as its JSON text; two values are the same when their JSON texts are, so that an
        /// AssignFrom that edits the object in place is saved.
        /// </summary>
        private static void Json<T>(PropertyBuilder<T> property) where T : class
        {
            // The snapshot is a round trip through JSON, so EF Core keeps a separate copy.
            // Otherwise an in-place AssignFrom would edit the snapshot too, and SaveChanges would
            // find nothing to write. Each comparison serializes both sides.
            property.HasConversion(
                v => TextJsonSerializer.SerializeJson(v),
                s => TextJsonSerializer.DeserializeJson<T>(s),
                new ValueComparer<T>(
                    (a, b) => TextJsonSerializer.SerializeJson(a) == TextJsonSerializer.SerializeJson(b),
                    v => TextJsonSerializer.SerializeJson(v).GetHashCode(),
                    v => TextJsonSerializer.DeserializeJson<T>(TextJsonSerializer.SerializeJson(v))));
        }
    }
}
