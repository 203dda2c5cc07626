/*
 * Fetches grouped nursing reports for a patient within a time range, filtered by care instance
 * type and a search term; the base class builds the paged query options.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingReportServiceAsync ), "GetGroupedNursingReportsForPatientAsync" )]
	internal class GetGroupedNursingReportsServiceCallDefinition : GetGroupedNursingReportsBaseServiceCallDefinition {
		private readonly HiXObjectReference _careInstanceTypeId;
		/// <summary>
		/// The search term is handed to the service unchanged, with no trimming or null check here.
		/// </summary>
		private readonly string _searchTerm;

		protected override string ResultClassId { get; } = "VPK_GRNURSREPO";

		public GetGroupedNursingReportsServiceCallDefinition( DateTime startDateTime, DateTime endDateTime,
				HiXObjectReference careInstanceTypeId, string searchTerm ) : base( startDateTime, endDateTime ) {
			_careInstanceTypeId = careInstanceTypeId;
			_searchTerm = searchTerm;
		}

		protected override Task<ExchangeCollection> GetGroupedNursingReportsCallAsync( ServiceCallContext context,
				ServiceQueryOptions options ) {
			// Arguments go in service order: start, end, care instance type, search term, then the
			// options.
			return GetService( context ).GetGroupedNursingReportsForPatientAsync( _startDateTime, _endDateTime,
				_careInstanceTypeId, _searchTerm, options );
		}
	}
}
