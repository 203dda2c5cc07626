/*
 * Fetches the practitioner linked to the current admittance as a single object. The request is
 * patient-related and uses the "CurrentPractitioner" view under the application view folder. The
 * class also implements ISupportsCache but supplies no cache inputs.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetPractitionerForCurrentAdmittanceAsync))]
	[RequiresHasDataTemplate("PhysicianTemplate")]
	internal class GetPractitionerForCurrentAdmittanceServiceCallDefinition : HasObjectServiceCallDefinition<IAdmittanceServiceAsync>, ISupportsCache {
		private static readonly string CurrentPractitionerView = ApplicationInfo.ApplicationViewFolder + "CurrentPractitioner";

		/// <summary>
		/// This is an explicit interface implementation, reachable only through ISupportsCache, and
		/// it always returns null.
		/// </summary>
		IEnumerable<CacheInput> ISupportsCache.Inputs { get { return null; } }

		protected override string ResultClassId { get; } = "CSZISLIB_ARTS";
		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.PatientRelated; }
		}

		public GetPractitionerForCurrentAdmittanceServiceCallDefinition() { }

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
			// A named argument is used so that only the view is passed, and the data template
			// parameter keeps its default.
			var serviceQueryOptions = CreateQueryOptions(context, viewName: CurrentPractitionerView);
			return await GetService(context).GetPractitionerForCurrentAdmittanceAsync(serviceQueryOptions);
		}
	}
}
