/*
 * Gives the holder dictionary its own data-contract collection name and item name. The private
 * SerializationInfo constructor is the one binary deserialization calls on a Dictionary subclass
 * to restore its entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[CollectionDataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract", ItemName = "ExchangeObjectDataHolderEntry")]
	public sealed class ExchangeObjectManagerData : Dictionary<ExchangeObjectManagerKey, ExchangeObjectDataHolder>
	{
		public ExchangeObjectManagerData()
		{
		}

		private ExchangeObjectManagerData(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
