/*
 * Fetches grouped nursing reports for a patient within a time range, narrowed to one problem
 * registration, using the paged options the base class builds.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingReportServiceAsync ), "GetGroupedNursingReportsForPatientForProblemRegistrationAsync" )]
	internal class GetGroupedNursingReportsForProblemRegistrationServiceCallDefinition :
			GetGroupedNursingReportsBaseServiceCallDefinition {
		private readonly HiXObjectReference _problemRegistrationId;

		/// <summary>
		/// problemRegistrationId is optional and defaults to null; the value is forwarded to the
		/// service as it stands.
		/// </summary>
		public GetGroupedNursingReportsForProblemRegistrationServiceCallDefinition( DateTime startDateTime,
				DateTime endDateTime, HiXObjectReference problemRegistrationId = null)
				: base( startDateTime, endDateTime ) {
			_problemRegistrationId = problemRegistrationId;
		}

		protected override Task<ExchangeCollection> GetGroupedNursingReportsCallAsync( ServiceCallContext context,
				ServiceQueryOptions options ) {
			// Sends start, end, the registration and the base-built options in the order the
			// operation expects.
			return GetService( context ).GetGroupedNursingReportsForPatientForProblemRegistrationAsync( _startDateTime,
					_endDateTime, _problemRegistrationId, options );
		}
	}
}
