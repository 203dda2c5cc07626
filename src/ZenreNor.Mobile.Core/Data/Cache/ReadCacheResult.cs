namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;

    /// <summary>Represents the cached data.</summary>
    public sealed class ReadCacheResult
    {
        internal ReadCacheResult(object data, DateTime expiresAt)
        {
            // Data may be null when null was cached, and that is separate from a cache miss, which
            // gives no result object at all.
            Data = data;
            ExpiresAt = expiresAt;
        }

        /// <summary>
        /// Represents the cached data.
        /// Casting to a generic type is preferred over using <see cref="object"/>.
        /// </summary>
        public object Data { get; }

        /// <summary>
        /// Contains the moment in UTC time after which the cache item expires.
        /// This is an indication to the developer - cache data may be requested which has expired in cases where no data is present or connectivity is unavailable.
        /// </summary>
        public DateTime ExpiresAt { get; }

        /// <summary>
        /// Evaluates the expiration date of the cache item against the current time.
        /// </summary>
        /// <returns>True if the current time has passed the expiration date, false otherwise.</returns>
        public bool IsExpired() => IsExpired(DateTime.UtcNow);

        /// <summary>
        /// Evaluates the expiration date of the cache item against the specified time.
        /// </summary>
        /// <param name="time">The moment in UTC time which is evaluated against the expiration date.</param>
        /// <returns>True if the specified time has passed the expiration date, false otherwise.</returns>
        public bool IsExpired(DateTime time) => ExpiresAt < time;
    }
}
