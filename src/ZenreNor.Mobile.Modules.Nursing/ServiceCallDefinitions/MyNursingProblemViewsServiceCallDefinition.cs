/*
 * Lists the allowed nursing views from the nursing service as a collection of VPK_CPVIEW objects,
 * at workstation level, shaped by NursingViewDataTemplate.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions {
	/// <summary>
	/// Declares both the operation and the data template the call depends on; the template name
	/// must match the one passed to CreateQueryOptions below.
	/// </summary>
	[RequiresHasOperation( typeof( INursingServiceAsync ), "GetMyAllowedNursingViewsAsync" )]
	[RequiresHasDataTemplate( "NursingViewDataTemplate" )]
	public class MyNursingProblemViewsServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingServiceAsync>, ISupportsCache {
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Workstation;

		protected override string ResultClassId { get; } = "VPK_CPVIEW";

		/// <summary>
		/// No cache inputs are given, as the call has no arguments besides options.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override async Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			var options = CreateQueryOptions( context, "NursingViewDataTemplate", null, ServiceDataOptions.AllConstructable );
			return await GetService( context ).GetMyAllowedNursingViewsAsync( options );
		}
	}
}
