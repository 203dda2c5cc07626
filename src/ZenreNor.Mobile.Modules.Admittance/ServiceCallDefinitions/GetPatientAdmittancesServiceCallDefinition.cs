/*
 * Lists a patient's admissions by calling the admittance service with the
 * "MeasurementAdmittanceInfo" data template. The results are sorted newest direction first
 * (descending), and an optional view template can be supplied by the caller. The call is read-only
 * and patient-related, so it runs in a patient context.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions {
	[RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetAdmissionsAsync))]
	[RequiresHasDataTemplate(DataTemplate)]
	internal class GetPatientAdmittancesServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync> {
		private readonly string _viewTemplate;
		/// <summary>
		/// This constant feeds both the RequiresHasDataTemplate attribute and CreateQueryOptions,
		/// so one edit changes both.
		/// </summary>
		private const string DataTemplate = "MeasurementAdmittanceInfo";

		protected override string ResultClassId { get; } = "OPNAME_OPNAME";
		protected override ClientActionHelperLevel Level {
			get { return ClientActionHelperLevel.PatientRelated; }
		}
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode {
			get { return ServiceCallDefinitionDataAccessMode.Read; }
		}

		/// <summary>
		/// When viewTemplate is omitted, null is passed on as the view name to CreateQueryOptions.
		/// </summary>
		public GetPatientAdmittancesServiceCallDefinition(string viewTemplate = null) {
			_viewTemplate = viewTemplate;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
			var serviceQueryOptions = CreateQueryOptions(context, DataTemplate, _viewTemplate);
			// The sort direction is fixed at Descending; callers cannot change it.
			return await GetService(context).GetAdmissionsAsync(SortDirection.Descending, serviceQueryOptions);
		}
	}
}
