/*
 * Presents one wrapped view/view-model pair as an observable list of region fields, so code that
 * works through IRegionFieldsProvider can consume a legacy pair.
 */
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.Workflow.Models.Legacy
{
	internal class ViewViewModelPairGroup : ObservableCollection<IRegionFieldContainer>, IRegionFieldsProvider
	{
		public ViewViewModelPairGroup(IViewViewModelPair target)
		{
			Add(new ViewViewModelPairWrapper(target));
		}

		public ViewModel MainViewModel { get; set; }

		ObservableCollection<IRegionFieldContainer> IRegionFieldsProvider.ActivityRegionFields
		{
			// Returns this collection itself, so later additions or removals show through the
			// interface.
			get { return this; }
		}
	}
}
