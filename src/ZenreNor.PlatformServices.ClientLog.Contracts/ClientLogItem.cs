/*
 * A data-contract log entry for one client event: when and where it happened (process, thread,
 * host), its category, level and tag, the service-request and client correlation ids, and the
 * message text. Its KnownType attribute lets a ClientLogItemWithStackTrace be sent wherever a
 * ClientLogItem is declared, such as in the array a store operation takes.
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	[KnownType(typeof(ClientLogItemWithStackTrace))]
	public class ClientLogItem
	{
		[DataMember]
		public DateTime Timestamp { get; set; }
		
		[DataMember]
		public string ProcessName { get; set; }
		
		[DataMember]
		public int ProcessId { get; set; }
		
		[DataMember]
		public string Category { get; set; }
		
		[DataMember]
		public EventTraceLevel Level { get; set; }
		
		[DataMember]
		public int ThreadId { get; set; }
		
		[DataMember]
		public Guid ServiceRequestCorrelationId { get; set; }
		
		[DataMember]
		public Guid ClientCorrelationId { get; set; }
		
		[DataMember]
		public string Tag { get; set; }
		
		[DataMember]
		public string Host { get; set; }
		
		[DataMember]
		public string LogMessage { get; set; }
		
		/// <summary>
		/// Defaults to true, so items built without setting this flag count as ZenreNor events and
		/// pass a ZenreNorEventsOnly filter.
		/// </summary>
		[DataMember]
		public bool IsZenreNorEvent { get; set; } = true;
	}
}
