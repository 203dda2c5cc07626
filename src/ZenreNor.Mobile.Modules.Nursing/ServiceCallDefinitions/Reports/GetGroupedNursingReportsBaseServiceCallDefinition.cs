/*
 * Serves as a shared base for paged queries of grouped nursing reports within a start and end
 * time. ExecuteCallAsync builds query options with GroupedNursingReportDataTemplate and the
 * grouped report view, then hands them to the abstract GetGroupedNursingReportsCallAsync, which
 * each subclass fills in with its own service operation.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasDataTemplate( "GroupedNursingReportDataTemplate" )]
	internal abstract class GetGroupedNursingReportsBaseServiceCallDefinition :
			HasPagedCollectionServiceCallDefinition<INursingReportServiceAsync> {
		/// <summary>
		/// The time range is set by the constructor and read by subclasses when they make their
		/// call.
		/// </summary>
		protected DateTime _startDateTime;
		protected DateTime _endDateTime;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId { get; } = "VPK_GRNURSREPO";

		protected abstract Task<ExchangeCollection> GetGroupedNursingReportsCallAsync(ServiceCallContext context,
			ServiceQueryOptions options);

		public GetGroupedNursingReportsBaseServiceCallDefinition( DateTime startDateTime, DateTime endDateTime ) {
			_startDateTime = startDateTime;
			_endDateTime = endDateTime;
		}

		/// <summary>
		/// The options are built before the subclass call, so every subclass receives the same
		/// template, view and data option.
		/// </summary>
		protected override Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			var options = CreateQueryOptions( context, "GroupedNursingReportDataTemplate", Views.GroupedNursingReport,
				ServiceDataOptions.AllConstructable );
			return GetGroupedNursingReportsCallAsync( context, options );
		}
	}
}
