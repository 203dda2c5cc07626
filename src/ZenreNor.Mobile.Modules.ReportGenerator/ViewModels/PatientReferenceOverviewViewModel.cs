/*
 * Lists a patient's references through a pager over a service caller, and rebuilds that pager from
 * the filters the user picks. The constructor takes a given caller or asks the reference overview
 * repository for an unfiltered one. During data initialization the sub-dossier and
 * questionnaire-type options are loaded, and then selections no longer among them are dropped from
 * the filter. Each filter change copies values into ReferenceFilter, builds a FilterSet tree,
 * swaps in a new pager and reloads data. Choosing a reference navigates to its detail view and
 * then clears the selection.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Helpers;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	internal class PatientReferenceOverviewViewModel : ViewModel,
		ISupportsDataProvider
	{
		/// <summary>
		/// Navigation reads the element at index 1 of this list as the chosen reference.
		/// </summary>
		private List<object> _selectedReference;

		/// <summary>
		/// ApplyFilter replaces this pager, and RetrieveDataProviderAsync reads it on every call,
		/// so each reload uses the latest filter.
		/// </summary>
		public IPager<IEnumerable<IObjectModel>> ReferenceServiceCaller;

		public IReferenceFilter ReferenceFilter { get; set; } = new ReferenceFilter();

		public IReferenceFilterData ReferenceFilterData { get; protected set; } = new ReferenceFilterData();

		public PatientReferenceDataSourceHelper DataSourceHelper = new PatientReferenceDataSourceHelper();

		public PatientReferenceOverviewViewModel(IPatientInfo patient, IServiceCaller<IEnumerable<IObjectModel>> serviceCaller)
		{
			// A null serviceCaller falls back to the repository's unfiltered overview caller.
			// Either way the result is wrapped as a pager.
			ReferenceServiceCaller = (serviceCaller ??
									  RepositoryService.GetRepository<IReferenceOverviewRepository>()
														.GetReferenceOverviewServiceCaller())
									 .AsPager();

			Patient = patient;
		}

		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			// The options must be loaded before InitializeFilters runs, because pruning checks the
			// current selections against ReferenceFilterData.
			await LoadFilterData();
			InitializeFilters();
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
			// Notifies bindings so they read the filter options again after they were filled
			// during data initialization.
			RaisePropertyChanged(nameof(ReferenceFilterData));
		}

		protected void InitializeFilters()
		{
			ReferenceFilter.RemoveUnavailableSelectionsFromFilter(ReferenceFilterData);
		}

		private async Task LoadFilterData()
		{
			// The two option lists come from separate repository calls, awaited one after the
			// other. Each list takes the Result of its completed call.
			ReferenceFilterData.SubDossiers = (await RepositoryService
												   .GetRepository<IReferenceOverviewRepository>()
												   .GetReferenceForPatientSubDossierFilterDataServiceCaller()
												   .ExecuteAsync()).Result;
			ReferenceFilterData.QuestionnaireTypes = (await RepositoryService
														  .GetRepository<IReferenceOverviewRepository>()
														  .GetReferenceForPatientQuestionnaireTypesFilterDataServiceCaller()
														  .ExecuteAsync()).Result;
		}

		public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters,
			FilterSet set)
		{
			// Only the filters that changed are copied into ReferenceFilter. The query is rebuilt
			// once, after all of them are copied.
			await base.ApplyFilterAsync(changedFilters, allFilters, set);

			foreach (var changedFilter in changedFilters)
			{
				ReferenceFilter.SetFilterValues(changedFilter);
			}

			await ApplyFilter();
		}

		public List<object> SelectedReference
		{
			get { return _selectedReference; }
			set
			{
				// Setting the same list instance again is ignored, so it does not navigate a
				// second time.
				if (value == _selectedReference) return;
				_selectedReference = value;
				RaisePropertyChanged(nameof(SelectedReference));
				if (value != null)
				{
					// Only a non-null value navigates. The reset to null at the end of navigation
					// passes through here without starting another navigation.
					StartNavigateToDetailAsync(value);
				}
			}
		}

		public IPatientInfo Patient { get; private set; }

		/// <summary>
		/// Passes the patient and the selection's element at index 1, cast with as to
		/// ReferenceObjectModel, to the action link. It then navigates to the returned view and
		/// view-model pair.
		/// </summary>
		private async void StartNavigateToDetailAsync(List<object> reference)
		{
			INavigationService navigationService = NavigationService;

			var viewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("ReportGenerator/GetPatientReferenceView", this.Patient, reference[1] as ReferenceObjectModel);
			await navigationService.NavigateToAsync(viewModelPair, true);

			// Clearing the selection lets the same reference be chosen again later.
			SelectedReference = null;
		}

		private async Task ApplyFilter()
		{
			// This is null when no type or sub-dossier is chosen, and in that case the repository
			// receives a null filter set.
			var filterSetMain = CreateReferenceFilter();

			ReferenceServiceCaller = RepositoryService
									 .GetRepository<IReferenceOverviewRepository>()
									 .GetReferenceOverviewServiceCaller(filterSetMain)
									 .AsPager();

			await RetrieveDataAsync();
		}

		private FilterSet CreateReferenceFilter()
		{
			// A top-level AND joins the questionnaire-type group and the specialism group, each
			// added only if non-empty. For example, one type and no sub-dossiers gives
			// And[Or[HasValue, And[IsNot null, EqualTo id]]].
			var filterSetAnd = new FilterSet(FilterType.And);
			var filterSet = DetermineQuestionnaireTypeFilter();
			if (filterSet.Filters.Count > 0)
			{
				filterSetAnd.Filters.Add(filterSet);
			}

			var filterSetSpecialism = DetermineSpecialismFilter();
			if (filterSetSpecialism.Filters.Count > 0)
			{
				filterSetAnd.Filters.Add(filterSetSpecialism);
			}

			return filterSetAnd.Filters.Count > 0 ? filterSetAnd : null;
		}

		private FilterSet DetermineQuestionnaireTypeFilter()
		{
			var filterSetOr = new FilterSet(filterType: FilterType.Or);
			// The HasValue check on VrlijstTypeID sits in the same OR as one AND group per chosen
			// type.
			if (ReferenceFilter.QuestionnaireTypes.Count > 0)
			{
				filterSetOr.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.VrlijstTypeID)}", FilterOperator.HasValue, null));
			}
			foreach (IObjectModel questionnaireType in ReferenceFilter.QuestionnaireTypes)
			{
				var filterSetAnd = new FilterSet(FilterType.And);
				filterSetAnd.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.VrlijstTypeID)}", FilterOperator.IsNot, null));
				// Only the first entry of the type's ObjectIds is compared.
				filterSetAnd.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.VrlijstTypeID)}", FilterOperator.EqualTo, new PlatformServices.Shared.Protocol.Filters.FilterStringValue(questionnaireType.ObjectId.ObjectIds[0])));
				filterSetOr.Filters.Add(filterSetAnd);
			}
			return filterSetOr;
		}

		private FilterSet DetermineSpecialismFilter()
		{
			var filterSetOr = new FilterSet(filterType: FilterType.Or);
			if (ReferenceFilter.SubDossiers.Count > 0)
			{
				filterSetOr.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.DossierID)}", FilterOperator.HasValue, null));
			}
			// Each sub-dossier adds two alternatives to the OR: SubDossierCode containing the id
			// together with a non-null DossierID, and CategorieID containing the id. Two
			// sub-dossiers therefore give five OR entries, counting the HasValue check.
			foreach (IObjectModel subDossier in ReferenceFilter.SubDossiers)
			{
				var filterSetAnd = new FilterSet(FilterType.And);
				filterSetAnd.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.Dossier)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.Dossier.SubDossierCode)}", FilterOperator.Contains, new PlatformServices.Shared.Protocol.Filters.FilterStringValue(subDossier.ObjectId.ObjectIds[0])));
				filterSetAnd.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.BeantwoordingIntern)}.{nameof(IReferenceObjectModel.BeantwoordingIntern.DossierID)}", FilterOperator.IsNot, null));
				filterSetOr.Filters.Add(filterSetAnd);
				filterSetOr.Filters.Add(new FilterExpression(fieldPath: $"{nameof(IReferenceObjectModel.VraagIntern)}.{nameof(IReferenceObjectModel.VraagIntern.CategorieID)}", FilterOperator.Contains, new PlatformServices.Shared.Protocol.Filters.FilterStringValue(subDossier.ObjectId.ObjectIds[0])));
			}
			return filterSetOr;
		}

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		/// <inheritdoc/>
		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Each call wraps whichever pager is current and converts the results through
			// DataSourceHelper.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ReferenceServiceCaller, obj => DataSourceHelper.ConvertDataSource(obj)));
		}
	}
}
