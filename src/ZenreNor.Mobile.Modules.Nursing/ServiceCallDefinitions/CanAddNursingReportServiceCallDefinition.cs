/*
 * Asks the nursing service whether a report may be added under one problem registration, and
 * returns the answer as a bool at episode-context level.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions {
	[RequiresHasOperation(typeof (INursingServiceAsync), "CanAddReportAsync")]
	internal class CanAddNursingReportServiceCallDefinition : HasServiceCallDefinition<INursingServiceAsync, bool> {
		/// <summary>
		/// The problem registration is fixed in the constructor and passed unchanged to
		/// CanAddReportAsync.
		/// </summary>
		private readonly HiXObjectReference _problemRegistrationId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		/// <summary>
		/// No value is assigned, so this returns null for the plain bool result.
		/// </summary>
		protected override string ResultClassId { get; }

		public CanAddNursingReportServiceCallDefinition( HiXObjectReference problemRegistrationId ) {
			_problemRegistrationId = problemRegistrationId;
		}

		protected override async Task<bool> ExecuteCallAsync( ServiceCallContext context ) {
			return await GetService( context ).CanAddReportAsync( _problemRegistrationId );
		}
	}
}
