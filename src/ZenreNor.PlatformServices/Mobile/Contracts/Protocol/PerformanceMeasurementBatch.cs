/*
 * Generic container that sends one device's measurements of a single kind, together with app and
 * device details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	public sealed class PerformanceMeasurementBatch<TMeasurement> : IPerformanceMeasurementBatch
		where TMeasurement : PerformanceMeasurement
	{
		[DataMember]
		public string AppId { get; set; }

		[DataMember]
		public string AppVersion { get; set; }

		/// <summary>
		/// Not serialized. Platform "iOS" and DeviceId "D1" give "iOS/D1".
		/// </summary>
		[IgnoreDataMember]
		public string Context => Platform + "/" + DeviceId;

		[DataMember]
		public string DeviceId { get; set; }

		[DataMember]
		public string Platform { get; set; }

		[DataMember]
		public string ProcessorArchitecture { get; set; }

		/// <summary>
		/// Starts as an empty list, so a newly built batch can be filled with Add without a null
		/// check.
		/// </summary>
		[DataMember]
		public List<TMeasurement> Measurements { get; set; } = new List<TMeasurement>();

		public override string ToString()
		{
			// Two measurements in that batch give "iOS/D1 (2 measurements)".
			return string.Format("{0} ({1} measurements)", Context, Measurements.Count);
		}
	}
}
