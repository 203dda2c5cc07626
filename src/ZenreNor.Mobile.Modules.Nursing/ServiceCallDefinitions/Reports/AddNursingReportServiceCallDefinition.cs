/*
 * Adds a free-text nursing report to a diagnosis at a given time through the nursing service, and
 * returns the resulting object as VPK_PROBREGDIENST. It is a write call at episode-context level;
 * the diagnosis, time and text are fixed in the constructor.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingServiceAsync ), "AddReportAsync" )]
	public class AddNursingReportServiceCallDefinition : HasObjectServiceCallDefinition<INursingServiceAsync> {
		private readonly HiXObjectReference _diagnoseId;
		private readonly DateTime _dateTime;
		/// <summary>
		/// The report text is passed on as given, with no empty or null check here.
		/// </summary>
		private readonly string _text;

		public AddNursingReportServiceCallDefinition( HiXObjectReference diagnoseId, DateTime dateTime, string text ) {
			_diagnoseId = diagnoseId;
			_dateTime = dateTime;
			_text = text;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId => "VPK_PROBREGDIENST";

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;

		protected override async Task<ExchangeObject> ExecuteCallAsync( ServiceCallContext context ) {
			var options = CreateViewOptions( context, null, null, ServiceDataOptions.AllConstructable );
			// Arguments follow the constructor order (diagnosis, time, text), then the options
			// built just above.
			return await GetService( context ).AddReportAsync( _diagnoseId, _dateTime, _text, options );
		}
	}
}
