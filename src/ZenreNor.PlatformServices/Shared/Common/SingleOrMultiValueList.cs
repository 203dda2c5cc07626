/*
 * A plain List<T> marked for collection data contract serialization, with a CSJsonObject attribute
 * that flags it as single-or-multi-value. Its three constructors forward directly to List<T> and
 * add no behaviour.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Common
{
	[Serializable]
	[CollectionDataContract( Namespace = SharedConstants.Addressing.Namespaces.CollectionDataContractNS )]
	[CSJsonObject( IsSingleOrMultiValue = true )]
	public sealed class SingleOrMultiValueList<T> : List<T>
	{
		public SingleOrMultiValueList()
		{
		}

		public SingleOrMultiValueList( IEnumerable<T> collection ) : base( collection )
		{
		}

		public SingleOrMultiValueList( int capacity ) : base( capacity )
		{
		}
	}
}
