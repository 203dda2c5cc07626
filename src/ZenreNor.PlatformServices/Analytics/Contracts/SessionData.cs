/*
 * Data contract describing the client machine and application when a performance logging session
 * is opened through CreateSession. It holds a start time, the application name, frontend version
 * and workstation, the processor name, core counts and clock speed, and memory figures.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts
{
	[global::System.Serializable]
	[global::System.Runtime.Serialization.DataContract(Namespace="http://schemas.zenrenor.example/platformservices/datacontract")]
	public sealed class SessionData
	{
		[global::System.Runtime.Serialization.DataMember]
		public global::System.DateTime StartTimestamp { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string ApplicationName { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string FrontendVersion { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string Workstation { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string CpuName { get; set; }

		/// <summary>
		/// Logical and physical core counts are separate fields. With hyper-threading, a 4-core CPU
		/// may report 8 logical and 4 physical cores.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int CpuLogicalCores { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public int CpuPhysicalCores { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public int CpuMaxClockSpeedMhz { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public int MaxAddressableMemory { get; set; }

		/// <summary>
		/// The four Mem fields are doubles, so fractional gigabyte sizes such as 15.9 pass through
		/// unrounded, whereas MaxAddressableMemory above is a whole number.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double MemTotalGb { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public double MemFreeGb { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public double MemVirtualGb { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public double MemVirtualFreeGb { get; set; }

	}

}
