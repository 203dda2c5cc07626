/*
 * Measurement that sums up many hits of one context as a count plus minimum, average, maximum and
 * total durations.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	public sealed class GroupedPerformanceMeasurement : PerformanceMeasurement
	{
		[DataMember]
		public int HitCount { get; set; }

		[DataMember]
		public TimeSpan MinDuration { get; set; }

		[DataMember]
		public TimeSpan AvgDuration { get; set; }

		[DataMember]
		public TimeSpan MaxDuration { get; set; }

		[DataMember]
		public TimeSpan TotalDuration { get; set; }

		public override string ToString()
		{
			// Context "Sync/Upload|Http" with 3 hits averaging 250 ms gives "Sync/Upload|Http (3
			// hits, 250 ms on average)". The average is used as sent and is not computed from
			// TotalDuration.
			return string.Format("{0} ({1} hits, {2} ms on average)", Context, HitCount, AvgDuration.TotalMilliseconds);
		}
	}
}
