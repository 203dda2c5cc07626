using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing settings of JsonWriter.
	/// </summary>
	public sealed class CSJsonWriterSettings
	{
		/// <summary>
		/// Determines if dateTimeOffset will be written to the Json or not.
		/// </summary>
		public bool SkipDateTimeOffset { get; set; }

		/// <summary>
		/// Determines if dates and times are treated as Utc, Local when serializing.
		/// </summary>
		public DateTimeHandling DateTimeHandling { get; set; }

		/// <summary>
		/// Determines how unspecified datetimes should be handled.
		/// </summary>
		public UnspecifiedDateTimeHandling UnspecifiedDateTimeHandling { get; set; }

		/// <summary>
		/// Timezone for DateTime to use.
		/// </summary>
		public TimeZoneInfo TimeZone { get; set; }

		/// <summary>
		/// Clone the current settings
		/// </summary>
		/// <returns>Copy of the current settings</returns>
		public CSJsonWriterSettings Clone()
		{
			// Shallow copy: the TimeZoneInfo reference is shared, which causes no interference
			// because TimeZoneInfo instances are immutable.
			return new CSJsonWriterSettings()
			{
				SkipDateTimeOffset = this.SkipDateTimeOffset,
				DateTimeHandling = this.DateTimeHandling,
				UnspecifiedDateTimeHandling = this.UnspecifiedDateTimeHandling,
				TimeZone = this.TimeZone
			};
		}

		/// <summary>
		/// Default settings for the CSJsonwriter.
		/// </summary>
		public static CSJsonWriterSettings DefaultSettings
		{
			get
			{
				// A new instance is built on every read, so callers can change the result without
				// affecting anyone else. TimeZone stays null and SkipDateTimeOffset stays false.
				return new CSJsonWriterSettings()
				{
					DateTimeHandling = DateTimeHandling.KeepSpecified,
					UnspecifiedDateTimeHandling = UnspecifiedDateTimeHandling.AssumeLocal
				};
			}
		}
	}
}
