/*
 * Declares a wrapper contract that exposes one read-only item of type T.
 */
using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Common
{
	public interface ISealableCollectionHolder<T>
	{
		T Item
		{
			get;
		}
	}
}
