/*
 * Fetches grouped nursing reports for a patient for the shift at a given time and a given care
 * instance type. Unlike the other grouped-report calls, it is not paged and does not use the
 * shared base; it picks its data template at run time and turns caching off.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingReportServiceAsync ), "GetGroupedNursingReportsForPatientForShiftAsync" )]
	internal class GetGroupedNursingReportsForShiftServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingReportServiceAsync> {
		private readonly HiXObjectReference _careInstanceTypeId;
		private readonly DateTime _shiftDateTime;

		/// <summary>
		/// Results are not cached, so each run asks the service again.
		/// </summary>
		protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.NoCache;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId { get; } = "VPK_GRNURSREPO";

		/// <summary>
		/// dateTime is stored as the shift time and sent first to the service.
		/// </summary>
		public GetGroupedNursingReportsForShiftServiceCallDefinition( DateTime dateTime,
				HiXObjectReference careInstanceTypeId ) {
			_careInstanceTypeId = careInstanceTypeId;
			_shiftDateTime = dateTime;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			// The template name comes from the version checker, which is given the _v2 name and
			// the older one. The cast throws InvalidCastException if VersionChecker is another
			// type.
			string template = await ((HasVersionChecker) VersionChecker).DataTemplateVersionerAsync( "GroupedNursingReportForEditingDataTemplate_v2",
					"GroupedNursingReportForEditingDataTemplate" );

			var options = CreateQueryOptions( context, template, Views.GroupedNursingReport,
					ServiceDataOptions.AllConstructable );
			return await GetService( context ).GetGroupedNursingReportsForPatientForShiftAsync( _shiftDateTime,
					_careInstanceTypeId, options);
		}
	}
}
