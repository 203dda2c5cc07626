/*
 * Lists the nursing care instance types as CONSULT_CAREINSTANCE objects at episode-context level.
 * The query uses the nursing care instance view and names no data template.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingServiceAsync ), "GetNursingCareInstanceTypesAsync" )]
	public class GetNursingCareInstanceTypesFilterServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingServiceAsync>, ISupportsCache {
		/// <summary>
		/// No cache inputs are given; the call takes nothing but options.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override async Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			// Only the view is named here; the template argument is null.
			var options = CreateQueryOptions( context, null, Views.NursingCareInstanceView, ServiceDataOptions.AllConstructable );
			return await GetService( context ).GetNursingCareInstanceTypesAsync( options );
		}

		protected override string ResultClassId { get; } = "CONSULT_CAREINSTANCE";
	}
}
