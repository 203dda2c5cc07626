using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <summary>
	/// This abstract view model can be used to display data of a configurable report in a Xamarin view.
	/// </summary>
	public abstract class ConfigurableReportBaseViewModel : CollectionViewModel<IOrder>, ISupportsDataProvider
	{
		/// <summary>
		/// The name of the view. Must equal the view name in the views list.
		/// </summary>
		protected abstract string ViewName { get; }

		private IEnumerable<FilterGroup> _filterGroups;
		/// <summary>
		/// Gets the filtergroups.
		/// </summary>
		public IEnumerable<FilterGroup> FilterGroups
		{
			get => _filterGroups;
			protected set
			{
				_filterGroups = value;
				RaisePropertyChanged(nameof(FilterGroups));
			}
		}
		/// <summary>
		/// Gets the title of report.
		/// </summary>
		public string Title { get => Report.Description ?? string.Empty; }
		/// <summary>
		/// The report configuration on which the view model data is based.
		/// </summary>
		protected readonly IReport Report;
		/// <summary>
		/// Key Value pairs that denote the values the user has filtered on.
		/// </summary>
		protected Dictionary<string, PostValue> FilterValues { get; private set; }

		/// <summary>
		/// The report execution type.
		/// </summary>
		protected abstract ReportExecutionType ReportExecutionType { get; }
		/// <summary>
		/// The service caller containing this reports data.
		/// </summary>
		protected IPager ServiceCaller { get; set; }
		/// <summary>
		/// Gets the order id from the given object.
		/// </summary>
		/// <param name="obj">The object to get the order id from.</param>
		protected abstract HiXObjectReference GetOrderId(object obj);

		/// <summary>
		/// Gets the patient id from the given order object.
		/// </summary>
		/// <param name="obj">The object to get the patient id from.</param>
		protected abstract string GetPatientId(object obj);

		/// <summary>
		/// Sets the <see cref="IServiceCaller"/> with the correct parameters for this kind of report.
		/// </summary>
		protected abstract void SetServiceCaller();
		/// <summary>
		/// Sets the available filters for the report.
		/// </summary>
		protected abstract Task SetFilterGroups();

		#region Constructor
		/// <summary>
		/// Creates a configurable report based on a .NET report configuration.
		/// </summary>
		/// <param name="report">The report configuration that gives information about data the report must show. </param>
		protected ConfigurableReportBaseViewModel(IReport report)
		{
			Report = report;
			FilterValues = new Dictionary<string, PostValue>();
			// Selecting a row opens the order details while an activity indicator is shown.
			SelectionCommand = new AsyncCommand(obj => NavigateToOrder(obj).WithActivityIndicatorAsync(this));
		}

		/// <summary>
		/// Navigates to the order details from the specified order or task.
		/// </summary>
		/// <param name="obj">The order or task to navigate to the order details from.</param>
		protected async Task NavigateToOrder(object obj)
		{
			var orderId = GetOrderId(obj);
			var patientId = GetPatientId(obj);

			// Without a patient id nothing happens, and neither does anything when authorization
			// fails or no patient is found for the number.
			if (!string.IsNullOrEmpty(patientId))
			{
				var serviceCallResult = await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync(patientId);
				if (serviceCallResult.IsAuthorized)
				{
					var serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(patientId);
					var serviceCallerResult = (await serviceCaller.ExecuteAsync()).Result;
					if (serviceCallerResult.Any())
					{
						// When several patients match the number, the first is used.
						var patient = serviceCallerResult.First();

						IApplicationService appService = ServiceLocator.Default.GetService<IApplicationService>();
						IObjectModel selectedPatient = patient;
						// The patient is passed along with the order id; the two boolean flags are
						// arguments to the read-only order view action.
						IViewViewModelPair viewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Order/GetReadOnlyOrderView", orderId, patient, true, true);
						await appService.ShowAuthorizedPageAsync(selectedPatient, viewViewModelPair);
					}
				}
			}
		}
		#endregion

		/// <inheritdoc />
		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// The service caller is rebuilt on every retrieval, so it picks up the current
			// FilterValues.
			SetServiceCaller();

			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ServiceCaller));
		}

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			// A null report marks a grouping header, which has no filters to load.
			if (Report != null) // Not a grouping header
			{
				await SetFilterGroups();
			}
		}
		/// <inheritdoc />
		public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
		{
			await base.ApplyFilterAsync(changedFilters, allFilters, set);
			// Filter values must be updated before RetrieveDataAsync, which rebuilds the service
			// caller from them.
			FilterValues = ReportFilter.GetFilterValues(Report, allFilters);
			await RetrieveDataAsync();
		}
	}
}
