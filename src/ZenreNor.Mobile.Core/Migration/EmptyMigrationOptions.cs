/*
 * Options for a placeholder migration: critical, no failure message, type Empty.
 */
namespace ZenreNor.Mobile.Core.Migration
{
    internal sealed class EmptyMigrationOptions : MigrationOptions
    {
        public EmptyMigrationOptions() : base(MigrationCriticalityLevel.Critical, string.Empty, MigrationType.Empty) { }
    }
}
