namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// Defines all possible states of a migration.
    /// </summary>
    public enum MigrationStatus
    {
        /// <summary>
        /// Indicates that a migration has not yet been initiated.
        /// </summary>
        NotInitiated,

        /// <summary>
        /// Indicates that a migration has been initiated.
        /// </summary>
        Initiated,

        /// <summary>
        /// Indicates that a migration has been completed.
        /// </summary>
        Completed,

        /// <summary>
        /// Indicates that a migration failed.
        /// </summary>
        Failed,
    }
}
