/*
 * Data contract for one timed user action. It carries wall-clock, processor and responsive
 * durations, a query count with total query time and row count, and flags for startup, first-time,
 * sub-action and user-interface use. Lists of these go to the performance logging service's
 * LogActionMeasurements operation together with a session reference and a flush number.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::System.Serializable]
	[global::System.Runtime.Serialization.DataContract(Namespace="http://schemas.zenrenor.example/platformservices/datacontract")]
	[global::System.Diagnostics.DebuggerDisplay("ActionMeasurement {Context}: {(long)Duration.TotalMilliseconds}ms")]
	public sealed class ActionMeasurement
	{
		[global::System.Runtime.Serialization.DataMember]
		public string ActionLinkParameters { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string Context { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.TimeSpan Duration { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public bool HadUserInterface { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public bool IsFirstTime { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public bool IsStartup { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public bool IsSubAction { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.TimeSpan ProcessorTime { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public int QueryCount { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.TimeSpan ResponsiveTime { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.TimeSpan TotalQueryDuration { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public int TotalQueryRowCount { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string Trigger { get; set; }

		/// <summary>
		/// Set from the local clock (DateTime.Now, not UTC) whenever an instance is created with
		/// new, so it holds creation time unless it is overwritten.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public global::System.DateTime MeasurementTimestamp { get; set; } = global::System.DateTime.Now;

	}

}
