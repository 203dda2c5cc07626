/*
 * Asks the nursing service whether filtering by care instance type is turned on, returning a bool
 * at episode-context level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingServiceAsync ), "HasCareInstanceTypeFilteringEnabledAsync" )]
	public class HasCareInstanceTypeFilteringEnabledServiceCallDefinition :
			HasServiceCallDefinition<INursingServiceAsync, bool>, ISupportsCache {
		/// <summary>
		/// A bool result has no class, so the id is empty.
		/// </summary>
		protected override string ResultClassId { get; } = string.Empty;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		/// <summary>
		/// Nothing goes into the cache key, as the call has no arguments.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context) {
			return await GetService(context).HasCareInstanceTypeFilteringEnabledAsync();
		}
	}
}
