/*
 * A HashSet of strings compared ordinally while ignoring case, so adding "A" after "a" returns
 * false. Deserialization goes through the base HashSet constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[Serializable]
	[CollectionDataContract( Namespace = SharedConstants.Addressing.Namespaces.CollectionDataContractNS )]
	public sealed class StringHashSetCI : HashSet<string>
	{
		public StringHashSetCI()
			: base( StringComparer.OrdinalIgnoreCase )
		{
		}

		StringHashSetCI(
			SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
