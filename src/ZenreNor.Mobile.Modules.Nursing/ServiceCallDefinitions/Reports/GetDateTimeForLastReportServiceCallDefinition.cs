/*
 * Fetches the date and time of the last report from the nursing service, as a DateTime at
 * episode-context level.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	[RequiresHasOperation( typeof( INursingServiceAsync ), "GetDateTimeForLastReportAsync" )]
	public class GetDateTimeForLastReportServiceCallDefinition : HasServiceCallDefinition<INursingServiceAsync, DateTime> {
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		/// <summary>
		/// The result is a plain DateTime, so an empty class id is given.
		/// </summary>
		protected override string ResultClassId => string.Empty;

		/// <summary>
		/// Returns the service task directly; no query options are passed.
		/// </summary>
		protected override Task<DateTime> ExecuteCallAsync( ServiceCallContext context ) {
			return GetService( context ).GetDateTimeForLastReportAsync();
		}
	}
}
