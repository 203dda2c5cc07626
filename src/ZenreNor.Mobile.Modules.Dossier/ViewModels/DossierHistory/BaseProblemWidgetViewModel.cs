/*
 * Base for widgets that list dossier problems. Each subclass builds its data provider in
 * RetrieveDataProviderAsync, and the view model returns itself as its only provider, so loading
 * always goes through that override.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public abstract class BaseProblemWidgetViewModel : CollectionViewModel<DossierProblem>, ISupportsDataProvider, IGenericDossierProvider
	{
		protected BaseProblemWidgetViewModel()
		{
		}

		/// <summary>
		/// The subclasses shown build the provider from SelectedGenericDossierId and return a
		/// faulted provider when it is null.
		/// </summary>
		public abstract Task<DataProvider> RetrieveDataProviderAsync();

		public HiXObjectReference SelectedGenericDossierId { get; set; }
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}
	}
}
