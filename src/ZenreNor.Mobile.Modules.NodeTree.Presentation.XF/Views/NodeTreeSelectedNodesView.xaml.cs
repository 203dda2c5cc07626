using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Views;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Views
{
	/// <summary>
	/// The nodes selected in the node tree, with their children when opened.
	/// </summary>
	public partial class NodeTreeSelectedNodesView : RootCollectionView, INodeTreeSelectedNodesView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public NodeTreeSelectedNodesView()
		{
			InitializeComponent();
		}
	}
}
