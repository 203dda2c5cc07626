/*
 * Holds mutable date and time options for reading JSON; Clone gives a separate copy whose property
 * changes do not affect the original.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    public sealed class CSJsonReaderSettings
    {
        public CSJsonReaderSettings()
        {
        }
        
        public bool IgnoreDateTimeOffset { get; set; }
        
        public DateTimeHandling DateTimeHandling { get; set; }
        
        public UnspecifiedDateTimeHandling UnspecifiedDateTimeHandling { get; set; }
        
        public TimeZoneInfo TimeZone { get; set; }

        /// <summary>
        /// Copies all four properties one by one, but TimeZone is a reference, so both objects
        /// share one TimeZoneInfo instance.
        /// </summary>
        public CSJsonReaderSettings Clone()
        {
            return new CSJsonReaderSettings
            {
                IgnoreDateTimeOffset = IgnoreDateTimeOffset,
                DateTimeHandling = DateTimeHandling,
                UnspecifiedDateTimeHandling = UnspecifiedDateTimeHandling,
                TimeZone = TimeZone
            };
        }
    }
}
