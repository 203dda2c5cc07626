/*
 * Adds a stack trace string to a client log entry. Through its KnownType attribute, an
 * ExtendedClientLog is accepted wherever this type is declared.
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	[KnownType(typeof(ExtendedClientLog))]
	public class ClientLogItemWithStackTrace : ClientLogItem
	{
		[DataMember]
		public string StackTrace { get; set; }

	}
}
