/*
 * A HashSet of strings compared ordinally and case-sensitively. The private SerializationInfo
 * constructor hands deserialization to the base HashSet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[Serializable]
	[CollectionDataContract( Namespace = SharedConstants.Addressing.Namespaces.CollectionDataContractNS )]
	public sealed class StringHashSet : HashSet<string>
	{
		public StringHashSet()
			: base( StringComparer.Ordinal )
		{
		}

		StringHashSet(
			SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
