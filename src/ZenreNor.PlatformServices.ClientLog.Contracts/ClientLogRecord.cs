/*
 * A client log record as returned by searches. It adds to LogRecord the correlation ids, app id,
 * ZenreNor flag and the server records correlated with it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public class ClientLogRecord : LogRecord
	{
		[DataMember]
		public List<ServerLogRecord> ServerRecords
		{
			// The list is created on first read, so a record deserialized without server records
			// still returns an empty list rather than null.
			get { return _correlatedRecords ?? (_correlatedRecords = new List<ServerLogRecord>()); }
			private set { _correlatedRecords = value; }
		}

		[DataMember]
		public bool IsZenreNorEvent { get; set; }

		[DataMember]
		public Guid ServiceRequestCorrelationId { get; set; }
		
		[DataMember]
		public Guid ClientCorrelationId { get; set; }

		[DataMember]
		public string AppId { get; set; }

		private List<ServerLogRecord> _correlatedRecords;
	}
}
