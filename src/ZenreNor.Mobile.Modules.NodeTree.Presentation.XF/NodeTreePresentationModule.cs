using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Views;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF
{
	/// <summary>
	/// Presentation module for the Node tree control.
	/// </summary>
	public class NodeTreePresentationModule : IPresentationModule
	{
		public void Register( IViewService viewService )
		{
			// Register the INodeTreeView to the NodeTreeView.
			viewService.RegisterView<INodeTreeView>( () => new NodeTreeView() );
			viewService.RegisterView<INodeTreeSelectedNodesView>( () => new NodeTreeSelectedNodesView() );
			viewService.RegisterView<ISearchNodeTreeView>( () => new SearchNodeTreeView() );
		}
	}
}
