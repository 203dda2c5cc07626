using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Model for the dossier history.
	/// </summary>
	public class DossierHistoryDataProvider : Notifier, ISupportsDataProvider
	{
		/// <summary>
		/// Gets or sets a value indicating whether the other history button is visible.
		/// </summary>
		/// <value>True if the other history button is visible, otherwise false.</value>
		public bool IsOtherHistoryButtonVisible
		{
			get => isOtherHistoryButtonVisible;
			set
			{
				isOtherHistoryButtonVisible = value;
				RaisePropertyChanged("IsOtherHistoryButtonVisible");
			}
		}

		/// <summary>
		/// Gets a value indicating whether this viewmodel has child widgets for the wrapper.
		/// </summary>
		/// <value>True if there are dossier widgets, otherwise false.</value>
		public bool HasDossierWidgets => DossierWidgets != null && DossierWidgets.Any();

		/// <summary>
		/// Gets the object containing the filter values.
		/// </summary>
		/// <value>The filter.</value>
		public DossierHistoryFilter Filter
		{
			get => filter;
			private set => filter = value;
		}

		/// <summary>
		/// Only valid once DossierWidgets is set; unlike HasDossierWidgets it does not check for
		/// null, so it throws before the main widgets exist.
		/// </summary>
		private bool HasDossierOtherWidget => DossierWidgets.Any(widget => widget.ViewModel is DossierOtherHistoryWidgetViewModel);

		private ObservableCollection<IViewViewModelPair> DossierWidgets { get; set; }
		private bool isOtherHistoryButtonVisible;
		private DossierHistoryFilter filter;

		/// <summary>
		/// Initializes a new instance of the <see cref="DossierHistoryDataProvider"/> class.
		/// </summary>
		public DossierHistoryDataProvider()
		{
			Filter = new DossierHistoryFilter();
			isOtherHistoryButtonVisible = true;
		}

		/// <summary>
		/// Sets the selected dossier in the dossier widget.
		/// </summary>
		/// <param name="selectedObject">Selected object.</param>
		private void SetSelectedGenericDossierInDossierWidget(IObjectModel selectedObject)
		{
			// Every widget's view model must implement IGenericDossierProvider, or the cast
			// throws. This includes the Other History widget once it has been added.
			foreach (IViewViewModelPair viewViewModelPair in DossierWidgets)
			{
				((IGenericDossierProvider)viewViewModelPair.ViewModel).SelectedGenericDossierId = selectedObject.ObjectId;
			}
		}

		/// <summary>
		/// Initializes the dossier main widgets asynchronous.
		/// </summary>
		public async Task InitializeDossierMainWidgetsAsync()
		{
			// With no dossier selected there is nothing to load the widgets for, so DossierWidgets
			// stays as it was (null on first use).
			if (Filter.SelectedObject == null)
			{
				return;
			}

			// The widgets are built into a local collection and assigned only once both have been
			// created. This way HasDossierWidgets never sees a half-filled list.
			ObservableCollection<IViewViewModelPair> dossierWidgets = new ObservableCollection<IViewViewModelPair>();
			dossierWidgets.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>("Dossier/DossierDiagnosesWidget", Filter.SelectedObject.ObjectId));
			dossierWidgets.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>("Dossier/DossierHistoryWidget", Filter.SelectedObject.ObjectId));

			DossierWidgets = dossierWidgets;
			// The view models initialize concurrently. The order in the collection (diagnoses
			// first, then history) is set by the adds above, not by when each finishes.
			await Task.WhenAll(DossierWidgets.Select(target => target.InitializeViewModelAsync()));
		}

		/// <summary>
		/// Initializes the dossier Other History widget asynchronously.
		/// </summary>
		private async Task InitializeDossierOtherHistoryWidgetAsync()
		{
			// Filter.SelectedObject must be non-null here. The only caller checks it first.
			IViewViewModelPair viewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Dossier/DossierOtherHistoryWidget", Filter.SelectedObject.ObjectId);
			// This appends to the live collection that was already handed out through
			// DataProvider, so it is reused rather than replaced.
			DossierWidgets.Add(viewViewModelPair);
			await viewViewModelPair.InitializeViewModelAsync();
		}

		/// <summary>
		/// Sets the filter values asynchronously. Set dossier widgets when dossier is changed in the dossier filter.
		/// </summary>
		/// <param name="changedFilters">Changed filters.</param>
		public async Task SetFilterValuesAsync(List<IFilter> changedFilters)
		{
			Filter.SetFilterValues(changedFilters);

			// Once the widgets exist, a dossier change only repoints them at the new dossier. The
			// widgets are created only the first time.
			if (HasDossierWidgets && Filter.SelectedObject != null)
			{
				SetSelectedGenericDossierInDossierWidget(Filter.SelectedObject);
			}
			else
			{
				await InitializeDossierMainWidgetsAsync();
			}
		}

		/// <summary>
		/// Sets the visibility of the OtherProblemsHistory.
		/// </summary>
		public void SetOtherProblemsVisibility()
		{
			// Hiding the button is what lets the next RetrieveDataProviderAsync add the Other
			// History widget.
			IsOtherHistoryButtonVisible = false;
		}

		/// <summary>
		/// Retrieves the widgets for the dossier entry.
		/// </summary>
		/// <returns>The dossier widgets.</returns>
		public async Task<DataProvider> RetrieveDataProviderAsync()
		{
			if (Filter.SelectedObject == null)
			{
				return DataProvider.CreateWithCanceledStatus();
			}

			// DossierWidgets must already be initialized when a dossier is selected. Otherwise the
			// foreach throws on null.
			List<Task> refreshTasks = new List<Task>();

			foreach (var widget in DossierWidgets)
			{
				refreshTasks.Add(((ISupportsRefresh)widget.ViewModel).RefreshAsync());
			}

			// The Other History widget is added at most once, and only after the button has been
			// hidden. The HasDossierOtherWidget check stops a second copy on later refreshes.
			if (!IsOtherHistoryButtonVisible && !HasDossierOtherWidget)
			{
				refreshTasks.Add(InitializeDossierOtherHistoryWidgetAsync());
			}

			// The refresh tasks and the widget creation run concurrently. The new widget is not
			// part of the refresh loop above, because the loop builds its task list before the
			// widget is added.
			await Task.WhenAll(refreshTasks);

			return DataProvider.CreateWithRetrievedStatus(DossierWidgets);
		}
	}
}
