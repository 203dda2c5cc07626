namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using Data.Cache;

    /// <summary>
    /// An exception which is thrown by the cache when no data was present in the cache but is required on the device to continue.
    /// </summary>
    internal sealed class NoCachedDataPresentException : NullReferenceException
    {
        /// <summary>
        /// Initializes an instance of <see cref="NoCachedDataPresentException"/>.
        /// </summary>
        public NoCachedDataPresentException(ISupportsCache call)
            : base($"No cached data found for call '{call.GetType().Name}'")
        {
        }
    }
}
