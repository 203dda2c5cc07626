/*
 * Specializes Dictionary to string keys compared ordinally and case-sensitively. The private
 * SerializationInfo constructor hands deserialization to the base Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[Serializable]
	[CollectionDataContract( Namespace = SharedConstants.Addressing.Namespaces.CollectionDataContractNS )]
	public sealed class StringDictionary<TValue> : Dictionary<string, TValue>
	{
		public StringDictionary()
			: base( StringComparer.Ordinal )
		{
		}

		StringDictionary(
			SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
