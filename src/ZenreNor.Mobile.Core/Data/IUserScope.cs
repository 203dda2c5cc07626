namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Scope for a user (with a specified environment)
    /// </summary>
    public interface IUserScope
    {
        /// <summary>
        /// Gets the username.
        /// </summary>
        string Username { get; }

        /// <summary>
        /// Gets the environment id.
        /// </summary>
        string EnvironmentId { get; }
    }
}
