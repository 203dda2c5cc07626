/*
 * Lists a patient's problem registrations for a nursing view and a care instance type through the
 * nursing report service. The results are returned as VPK_PROBREG objects, queried with the
 * nursing diagnosis view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingReportServiceAsync ), "GetProblemRegistrationsForPatientAsync" )]
	internal class GetProblemRegistrationsForPatientServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingReportServiceAsync> {
		/// <summary>
		/// Both references are stored at construction and passed on to the service as given.
		/// </summary>
		private readonly HiXObjectReference _nuringViewId;
		private readonly HiXObjectReference _careInstanceTypeId;

		protected override string ResultClassId { get; } = "VPK_PROBREG";

		public GetProblemRegistrationsForPatientServiceCallDefinition( HiXObjectReference nuringViewId,
				HiXObjectReference careInstanceTypeId ) {
			_nuringViewId = nuringViewId;
			_careInstanceTypeId = careInstanceTypeId;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override async Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			// The options use only the view, with no data template; in the call, the view id comes
			// before the care instance type.
			var options = CreateQueryOptions( context, null, Views.NursingDiagnosis, ServiceDataOptions.AllConstructable );
			return await GetService( context ).GetProblemRegistrationsForPatientAsync( _nuringViewId, _careInstanceTypeId, options );
		}
	}
}
