/*
 * Fetches the maximum text length allowed for an order from the nursing configuration service, as
 * an int at internal level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions {
	[RequiresHasOperation( typeof( INursingConfigurationServiceAsync ), "GetMaxTextLengthForOrderAsync" )]
	public class GetMaxTextLengthForOrderServiceCallDefinition :
			HasServiceCallDefinition<INursingConfigurationServiceAsync, int>, ISupportsCache {
		/// <summary>
		/// Nothing is added to the cache key, which fits a call that takes no arguments.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Internal;

		/// <summary>
		/// Left unset, so it returns null; the result is a plain int rather than an object of a
		/// class.
		/// </summary>
		protected override string ResultClassId { get; }

		protected override async Task<int> ExecuteCallAsync(ServiceCallContext context) {
			return await GetService( context ).GetMaxTextLengthForOrderAsync();
		}
	}
}
