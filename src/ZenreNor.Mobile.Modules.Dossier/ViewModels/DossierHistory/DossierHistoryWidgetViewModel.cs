/*
 * Lists the relevant problems of the dossier passed to the constructor. The repository's
 * relevant-problems service caller becomes the widget's data provider.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public class DossierHistoryWidgetViewModel : BaseHistoryWidgetViewModel
	{
        public DossierHistoryWidgetViewModel(HiXObjectReference dossier) : base(dossier)
		{
		}
		
		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// A null dossier reference yields a faulted provider, and no repository caller is
			// created. Otherwise the provider wraps the relevant-problems caller for this dossier.
			return Task.FromResult(SelectedGenericDossierId == null
				? DataProvider.CreateWithFaultedStatus()
                : DataProvider.CreateWithServiceCallerStatus(DossierProblemRepository.Instance.GetRelevantProblemsServiceCaller(SelectedGenericDossierId)));
		}
	}
}
