using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Data
{
	/// <summary>
	/// Provides helper methods to the ServiceCallers.
	/// </summary>
	public static class Pager
	{
		/// <summary>
		/// Extension method to return a service caller as a page service caller.
		/// </summary>
		public static IPager<TResult> AsPager<TResult>(this IServiceCaller<TResult> @this) where TResult : class, IEnumerable<IObjectModel>
		{
			// Each call creates a new pager with its own page state over the same caller.
			return new PagedServiceCaller<TResult>(@this);
		}
	}
}
