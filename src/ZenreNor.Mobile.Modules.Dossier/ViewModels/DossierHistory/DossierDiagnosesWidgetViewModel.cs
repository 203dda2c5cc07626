/*
 * Lists the diagnosis problems of one dossier by wrapping the repository's diagnose-problems
 * service caller in a data provider.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public class DossierDiagnosesWidgetViewModel : BaseProblemWidgetViewModel
	{
		public DossierDiagnosesWidgetViewModel(HiXObjectReference genericDossierId)
		{
			SelectedGenericDossierId = genericDossierId;
		}

		/// <summary>
		/// Repeats the base override, so this widget stays its own sole data provider.
		/// </summary>
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Without a dossier reference there is nothing to query, so a faulted provider is
			// returned and the repository is not called.
			if (SelectedGenericDossierId == null)
			{
				return Task.FromResult(DataProvider.CreateWithFaultedStatus());
			}
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(DossierProblemRepository.Instance.GetDiagnoseProblemsServiceCaller(SelectedGenericDossierId)));
		}
	}
}
