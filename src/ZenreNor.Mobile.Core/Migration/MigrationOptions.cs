/*
 * Fixed settings for one migration, all set once by the constructor: criticality, failure message,
 * type and whether the initiated status is skipped, which defaults to false.
 */
namespace ZenreNor.Mobile.Core.Migration
{
    /// <inheritdoc cref="IMigrationOptions"/>
    public class MigrationOptions
    {
        /// <inheritdoc cref="IMigrationOptions"/>
        public MigrationType MigrationType { get; }

        /// <inheritdoc cref="IMigrationOptions"/>
        public string FailureMessage { get; } = string.Empty;

        /// <inheritdoc cref="IMigrationOptions"/>
        public MigrationCriticalityLevel CriticalityLevel { get; }

        /// <inheritdoc cref="IMigrationOptions"/>
        public bool SkipInitiatedStatus { get; }

        /// <inheritdoc cref="IMigrationOptions"/>
        public MigrationOptions(MigrationCriticalityLevel criticalityLevel, string failureMessage, MigrationType migrationType, bool skipInitiatedStatus = false)
        {
            CriticalityLevel = criticalityLevel;
            FailureMessage = failureMessage;
            // Migration builds its status key from this type; a value it does not support throws
            // only when that key is built.
            MigrationType = migrationType;
            SkipInitiatedStatus = skipInitiatedStatus;
        }
    }
}
