using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Repositories;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// The DossierHistoryFilterData is used in the ValueHelp of the Dossierfilter.
	/// </summary>
	public class DossierHistoryFilterData : Notifier
	{
		private IObjectModel _defaultSelectedObject;
		private ObservableCollection<IObjectModel> _genericDossiers;

		/// <summary>
		/// The navigation service to display alerts.
		/// </summary>
		/// <value>The navigation service</value>
		public INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

		private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// The default selected dossier.
		/// </summary>
		/// <value>The deafult selected dossier</value>
		public IObjectModel DefaultSelectedGenericDossier
		{
			get => _defaultSelectedObject;
			private set
			{
				_defaultSelectedObject = value;
				RaisePropertyChanged("DefaultSelectedGenericDossier");
			}
		}

		/// <summary>
		/// The generic dossiers for the ValueHelp
		/// </summary>
		/// <value>The GenericDossiers.</value>
		public ObservableCollection<IObjectModel> GenericDossiers
		{
			get => _genericDossiers;
			private set
			{
				_genericDossiers = value;
				RaisePropertyChanged("GenericDossiers");
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DossierHistoryFilterData" /> class.
		/// </summary>
		public DossierHistoryFilterData()
		{
			GenericDossiers = new ObservableCollection<IObjectModel>();
		}

		/// <summary>
		/// The initialize method to initialize the selected value and the collection for the ValueHelp.
		/// </summary>
		public async Task InitializeAsync()
		{
			// The default dossier is loaded before the list. Each call shows its own alert on
			// failure, so both can appear.
			DefaultSelectedGenericDossier = await InitializeGenericDossierAsync();
			IEnumerable<IObjectModel> genericDossiers = await InitializeGenericDossiersAsync();
			// A failed list load leaves an empty collection rather than null, so the ValueHelp can
			// always bind to it.
			GenericDossiers = new ObservableCollection<IObjectModel>(genericDossiers ?? Enumerable.Empty<IObjectModel>());
		}

		private async Task<IObjectModel> InitializeGenericDossierAsync()
		{
			// Unlike the list call below, this does not check result for null. A missing result
			// throws instead of alerting.
			ServiceCallResult<IObjectModel> result = await WorksettingRepository.Instance.GetGenericDossierServiceCaller().ExecuteAsync();

			if (result.Result == null)
			{
				// Worksetting should always contain a dossier
				await DisplayAlertMessageAsync(ResourceService.GetResource("Dossier", "DossierHistory_ErrorMessage_UnavailableError"));
				// On failure the default becomes null, and the caller carries on to load the list.
				return null;
			}

			return result.Result;
		}

		private async Task<IEnumerable<IObjectModel>> InitializeGenericDossiersAsync()
		{
			ServiceCallResult<IEnumerable<IObjectModel>> result = await WorksettingRepository.Instance.GetGenericDossiersServiceCaller().ExecuteAsync();

			if (result?.Result == null)
			{
				await DisplayAlertMessageAsync(ResourceService.GetResource("Dossier", "DossierHistory_ErrorMessage_UnavailableError"));
				return null;
			}

			return result.Result;
		}

		/// <summary>
		/// Displays the given alert message.
		/// </summary>
		/// <param name="alertMessage">The alert message.</param>
		public async Task DisplayAlertMessageAsync(string alertMessage)
		{
			// The title and the message both come from the "Dossier" resource group.
			string alertTitle = ResourceService.GetResource("Dossier", "DossierHistory_AlertTitle");
			await NavigationService.DisplayAlertAsync(alertTitle, alertMessage);
		}
	}
}
