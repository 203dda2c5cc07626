/*
 * Gives history widgets a constructor that stores the dossier reference their data providers
 * query, on top of the problem-widget base.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory
{
	public abstract class BaseHistoryWidgetViewModel : BaseProblemWidgetViewModel
	{
		public BaseHistoryWidgetViewModel(HiXObjectReference genericDossierId)
		{
			SelectedGenericDossierId = genericDossierId;
		}
	}
}
