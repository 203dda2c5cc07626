/*
 * Loads the homecare care card from the nursing configuration service as a single object, at
 * workstation level, shaped by the AnswerOverviewTemplate_v2 data template.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions {
	[RequiresHasOperation( typeof( INursingConfigurationServiceAsync ), "GetHomecareCareCardAsync" )]
	public class GetHomecareCareCardServiceCallDefinition
			: HasObjectServiceCallDefinition<INursingConfigurationServiceAsync>, ISupportsCache {
		/// <summary>
		/// No cache inputs are supplied, since the call takes no arguments beyond its options.
		/// </summary>
		public IEnumerable<CacheInput> Inputs => null;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Workstation;

		protected override string ResultClassId => "VRLIJST_BEASJAB";

		protected override Task<ExchangeObject> ExecuteCallAsync( ServiceCallContext context ) {
			// The options carry the _v2 template name, and their third argument is left null; the
			// service task is returned without awaiting it.
			var options = CreateViewOptions(context, "AnswerOverviewTemplate_v2", null, ServiceDataOptions.AllConstructable);
			return GetService(context).GetHomecareCareCardAsync(options);
		}
	}
}
