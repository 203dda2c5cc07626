/*
 * Fetches a paged list of clinically admitted patients for the ward, physician and specialism
 * chosen in an admittance filter. The constructor reads the selected filter options once into
 * fields. ExecuteCallAsync then sends those fields, together with query options that carry a data
 * template, a view and a fixed three-key sort order, to the admittance service. It returns the
 * service's exchange collection.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.FilterOptions;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	/// <summary>
	/// The service operation named here must be the same one ExecuteCallAsync invokes, so rename
	/// both together.
	/// </summary>
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetAdmittancePeriodsForAdmittanceFilterAsync))]
	internal class GetClinicalPatientsForWardPhysicianAndSpecialismServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAdmittanceServiceAsync> {
		private const string DataTemplate = "AdmittancePeriodDataTemplate";
		/// <summary>
		/// The view path is the application view folder followed by "PatientsByWard". It is
		/// internal static so other code in the assembly can point at the same view.
		/// </summary>
		internal static readonly string ClinicalPatientsView = ApplicationInfo.ApplicationViewFolder + "PatientsByWard";

		/// <summary>
		/// The reference fields below are null when no matching filter option was selected, and
		/// that null is passed straight to the service.
		/// </summary>
		private readonly HiXObjectReference _wardId;
		private readonly HiXObjectReference _physicianId;
		private readonly HiXObjectReference _specialismId;
		private readonly bool _includeCoPractitioners;

		protected override string ResultClassId { get; } = "OPNAME_OPNMUT";
		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.User; }
		}

		/// <summary>
		/// Each option is cast with "as", so a filter option of another type or with nothing
		/// selected gives a null id rather than an exception. Co-practitioners are included only
		/// when Selected is exactly true; a missing option gives false.
		/// </summary>
		public GetClinicalPatientsForWardPhysicianAndSpecialismServiceCallDefinition(IAdmittanceFilter admittanceFilterData) {
			var wardOption = admittanceFilterData.WardFilterOption as WardFilterOption;
			_wardId = wardOption?.Selected?.ObjectId;
			var physicianOption = admittanceFilterData.PhysicianFilterOption as PhysicianFilterOption;
			_physicianId = physicianOption?.Selected?.ObjectId;
			var specialismOption = admittanceFilterData.SpecialismFilterOption as SpecialismFilterOption;
			_specialismId = specialismOption?.Selected?.ObjectId;
			var includeCoPractitionersOption = admittanceFilterData.IncludeCoPractitionersFilterOption as IncludeCoPractitionersFilterOption;
			_includeCoPractitioners = includeCoPractitionersOption?.Selected == true;
		}

		/// <summary>
		/// This constructor leaves all three ids null and co-practitioners false.
		/// </summary>
		private GetClinicalPatientsForWardPhysicianAndSpecialismServiceCallDefinition() { }

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			var serviceQueryOptions = CreateQueryOptions(context, DataTemplate, ClinicalPatientsView);
			// The sort options are assigned after CreateQueryOptions builds the options, so they
			// replace whatever sort that helper set.
			serviceQueryOptions.SortOptions = CreateSortOptions();
			return await GetService(context).GetAdmittancePeriodsForAdmittanceFilterAsync(_wardId, _physicianId, _specialismId, _includeCoPractitioners, serviceQueryOptions);
		}

		private SortOptionItems CreateSortOptions() {
			// Rows are sorted ascending by location short description, then by admission date,
			// then by patient list name, so a later key only orders ties in the earlier ones.
			return new SortOptionItems {
				new SortOption("Locatie.Korte_Omschrijving", SortDirection.Ascending),
				new SortOption("Opname.OpnameDatum", SortDirection.Ascending),
				new SortOption("Opname.Patient.Naam.Lijstnaam", SortDirection.Ascending)
			};
		}
	}
}
