namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// The levels of criticality that a migration can have.
    /// </summary>
    public enum MigrationCriticalityLevel
    {
        /// <summary>
        /// The migration is critical. Failure of this migration has to stop the app.
        /// </summary>
        Critical,

        /// <summary>
        /// The migration is not critical. Failure of this migration will not stop the app.
        /// </summary>
        NonCritical,
        Error = Critical,
    }
}
