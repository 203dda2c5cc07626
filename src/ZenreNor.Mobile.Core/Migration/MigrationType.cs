namespace ZenreNor.Mobile.Core.Migration
{
    /// <summary>
    /// Defines all available migration types.
    /// </summary>
    public enum MigrationType
    {
        /// <summary>
        /// Zero value, so an unset migration type reads as Empty rather than a real migration type.
        /// </summary>
        Empty,

        /// <summary>
        /// User independent migration.
        /// </summary>
        UserIndependent,

        /// <summary>
        /// Environment dependent migration.
        /// </summary>
        EnvironmentDependent,

        /// <summary>
        /// Indicates that this is a user dependant migration.
        /// </summary>
        UserDependent,
        Online = UserIndependent,
        Single = UserDependent,
    }
}
