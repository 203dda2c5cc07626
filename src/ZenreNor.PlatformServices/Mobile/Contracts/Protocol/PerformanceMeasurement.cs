/*
 * Abstract base for a single performance measurement, identified by module, name and type.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	[KnownType(typeof(DetailedPerformanceMeasurement))]
	[KnownType(typeof(GroupedPerformanceMeasurement))]
	public abstract class PerformanceMeasurement
	{
		/// <summary>
		/// Built from the three members and not sent. Module "Sync", Name "Upload" and Type "Http"
		/// give "Sync/Upload|Http", and a null part becomes empty.
		/// </summary>
		[IgnoreDataMember]
		public string Context => Module + "/" + Name + "|" + Type;

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Module { get; set; }

		[DataMember]
		public string Type { get; set; }

		public override string ToString()
		{
			return Context;
		}
	}
}
