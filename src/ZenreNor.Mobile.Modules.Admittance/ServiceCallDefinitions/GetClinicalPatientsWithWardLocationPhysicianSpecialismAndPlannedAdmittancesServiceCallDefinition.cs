/*
 * Fetches clinical admittance periods filtered by ward location, physician, specialism,
 * co-practitioners and, in addition, planned admittances. It builds on a base definition that
 * reads the shared filter values, and it adds one flag of its own. ExecuteCallAsync passes the
 * inherited fields plus that flag to a dedicated service operation.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	/// <summary>
	/// This attribute names the exact operation ExecuteCallAsync calls, so the two must change
	/// together.
	/// </summary>
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesAsync))]
	internal class GetClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallDefinition : GetClinicalPatientsForWardLocationPhysicianAndSpecialismServiceBaseCallDefinition {
		/// <summary>
		/// The planned-admittances flag is protected, so subclasses can read it; it is assigned
		/// only in the filter constructor.
		/// </summary>
		protected readonly bool _includePlannedAdmittances;

		protected override string ResultClassId { get; } = "OPNAME_OPNMUT";
		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.User; }
		}

		/// <summary>
		/// The base constructor runs first and fills the inherited ward location, physician,
		/// specialism and co-practitioner fields. This constructor then adds only the
		/// planned-admittance flag.
		/// </summary>
		public GetClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallDefinition(IAdmittanceFilter admittanceFilterData) :
			base(admittanceFilterData) {
			var includePlannedAdmittancesOption = admittanceFilterData.IncludePlannedAdmittancesFilterOption as IncludePlannedFilterOption;
			// The flag is false when the option is absent or of another type, and otherwise takes
			// the option's Selected value.
			_includePlannedAdmittances = includePlannedAdmittancesOption != null && includePlannedAdmittancesOption.Selected;
		}

		/// <summary>
		/// This constructor does not read any filter, so the planned-admittance flag stays false.
		/// </summary>
		internal GetClinicalPatientsWithWardLocationPhysicianSpecialismAndPlannedAdmittancesServiceCallDefinition() { }

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			var serviceQueryOptions = CreateServiceQueryOptions(context);
			// The argument order must follow the service signature: ward location, physician,
			// specialism, co-practitioners, planned admittances, then the query options.
			return await GetService(context).GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesAsync(_wardLocationId, _physicianId, _specialismId, _includeCoPractitioners, _includePlannedAdmittances, serviceQueryOptions);
		}
	}
}
