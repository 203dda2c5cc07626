using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts.Protocol
{
	/// <summary>
	/// Provides some minimal parameters for detailed performance measurement logging.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/platformservices/datacontract")]
	public sealed class DetailedPerformanceMeasurement : PerformanceMeasurement
	{
		/// <summary>
		/// Gets or sets the DateTime when the measured operation began.
		/// </summary>
		[DataMember]
		public DateTime Begin { get; set; }

		/// <summary>
		/// Gets or sets the DateTime when the performance measurement was done.
		/// </summary>
		[DataMember]
		public DateTime End { get; set; }

		/// <summary>
		/// Gets the duration for the measured operation.
		/// </summary>
		[IgnoreDataMember]
		public TimeSpan Duration {get {return End - Begin;}}

		/// <summary>
		/// Gets or sets optional metadata of the measured operation.
		/// </summary>
		[DataMember]
		public string Metadata { get; set; }

		/// <inheritdoc />
		public override string ToString()
		{
			// Rounds up to whole milliseconds, so 0.2 ms shows as 1 ms. Because End is before
			// Begin, a reversed pair shows a negative or zero figure.
			return $"{Context} ({Math.Ceiling(Duration.TotalMilliseconds)} ms)";
		}
	}
}
