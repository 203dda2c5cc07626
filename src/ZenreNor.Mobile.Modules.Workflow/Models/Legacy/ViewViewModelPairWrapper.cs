/*
 * Adapts a view/view-model pair to IRegionFieldContainer so it can sit in a region-field
 * collection; it only holds the pair it was given.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.Workflow.Models.Legacy
{
	internal class ViewViewModelPairWrapper : IRegionFieldContainer, IViewViewModelPairWrapper
	{
		public IViewViewModelPair Target { get; }

		public ViewViewModelPairWrapper(IViewViewModelPair target)
		{
			Target = target;
		}
	}
}
