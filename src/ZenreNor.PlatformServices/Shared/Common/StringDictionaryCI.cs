/*
 * Specializes Dictionary to string keys compared ordinally while ignoring case, so "Key" and "key"
 * address one entry. The private SerializationInfo constructor defers deserialization to the base
 * Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[Serializable]
	[CollectionDataContract( Namespace = SharedConstants.Addressing.Namespaces.CollectionDataContractNS )]
	public sealed class StringDictionaryCI<TValue> : Dictionary<string, TValue>
	{
		public StringDictionaryCI()
			: base( StringComparer.OrdinalIgnoreCase )
		{
		}

		StringDictionaryCI(
			SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
