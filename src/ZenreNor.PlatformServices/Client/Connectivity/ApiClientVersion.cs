namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Version of the client API, as reported with the client's tracing activities.
    /// </summary>
    internal static class ApiClientVersion
    {
        /// <summary>
        /// The version of the assembly that holds the client API.
        /// </summary>
        public static readonly string k_API_VERSION = typeof(ApiClientVersion).Assembly.GetName().Version.ToString();
    }
}
