/*
 * Pairs an exchange object with a status of enum type T and a message. ClassId reports the wrapped
 * object's ClassId, or null when there is no object.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeObjectWithStatus<T> : IExchangeObjectHolder, IClassIdInfo, IClassIdAllowNullValue where T : struct, Enum
	{
		[DataMember]
		[DisableHiXClassIdValidation]
		public ExchangeObject Object { get; set; }

		[DataMember]
		public T Status { get; set; }

		[DataMember]
		public string Message { get; set; }

		public string ClassId
		{
			get
			{
				var obj = Object;
				return obj == null ? null : obj.ClassId;
			}
		}
	}
}
