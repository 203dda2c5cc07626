/*
 * Records an indicator score for an outcome registration at a given time and measurement through
 * the nursing report service, and returns the created object as VPK_INDICATORSCORE. It is marked
 * as a write call at episode-context level; all three values are captured in the constructor and
 * sent on execution.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingReportServiceAsync ), "AddIndicatorScoreAsync" )]
	public class AddIndicatorScoreServiceCallDefinition : HasObjectServiceCallDefinition<INursingReportServiceAsync> {
		private static string _nursingReportView = Views.NursingReportView;

		private readonly HiXObjectReference _outcomeRegistrationId;
		private readonly DateTime _dateTime;
		private readonly HiXObjectReference _measurementId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId { get; } = "VPK_INDICATORSCORE";

		/// <summary>
		/// Marks the call as one that changes data, unlike the read calls beside it.
		/// </summary>
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

		/// <summary>
		/// The parameter order differs from the service call: dateTime comes first here but second
		/// in AddIndicatorScoreAsync, and the fields are put in service order when the call is
		/// made.
		/// </summary>
		public AddIndicatorScoreServiceCallDefinition( DateTime dateTime, HiXObjectReference outcomeRegistrationId,
				HiXObjectReference measurementId ) {
			_outcomeRegistrationId = outcomeRegistrationId;
			_dateTime = dateTime;
			_measurementId = measurementId;
		}

		protected override Task<ExchangeObject> ExecuteCallAsync( ServiceCallContext context ) {
			// The options name no data template and leave the third argument null; the task is
			// returned without awaiting.
			var options = CreateViewOptions( context, null, null, ServiceDataOptions.AllConstructable );
			return GetService( context ).AddIndicatorScoreAsync( _outcomeRegistrationId, _dateTime, _measurementId, options );
		}
	}
}
