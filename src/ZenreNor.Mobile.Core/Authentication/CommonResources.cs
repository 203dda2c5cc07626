namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Names of the resource groups holding the texts shown while signing on.
    /// </summary>
    internal static class CommonResources
    {
        /// <summary>
        /// The group with the sign-on error and status texts; it is registered by the authentication module.
        /// </summary>
        public const string CommonResourceGroupName = "Authentication";
    }
}
