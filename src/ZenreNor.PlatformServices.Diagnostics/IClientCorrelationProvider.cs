namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;

    /// <summary>
    /// Represents an exception or trace event that can provide a correlation id for a specific client.
    /// </summary>
    public interface IClientCorrelationProvider
    {
        /// <summary>
        /// Returns the correlation id.
        /// </summary>
        /// <returns>The correlation id.</returns>
        Guid GetCorrelationId();
    }
}
