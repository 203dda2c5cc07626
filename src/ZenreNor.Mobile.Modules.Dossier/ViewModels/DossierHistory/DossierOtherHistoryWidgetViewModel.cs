/*
 * Counterpart of the relevant-history widget that lists the dossier's other problems through the
 * repository's other-problems service caller.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Dossier.Models;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public class DossierOtherHistoryWidgetViewModel : BaseHistoryWidgetViewModel
	{
		public DossierOtherHistoryWidgetViewModel(HiXObjectReference dossier) : base(dossier)
		{
		}

		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Uses the same null handling as the other history widgets: with no dossier reference,
			// the provider is faulted and the repository is not asked for a caller.
			return Task.FromResult(SelectedGenericDossierId == null
				? DataProvider.CreateWithFaultedStatus()
                : DataProvider.CreateWithServiceCallerStatus(DossierProblemRepository.Instance.GetOtherProblemsServiceCaller(SelectedGenericDossierId)));
		}
	}
}
