using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Views;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Views
{
	/// <summary>
	/// The node tree: the top nodes, the sub nodes loaded under them and the selection.
	/// </summary>
	public partial class NodeTreeView : RootContentView, INodeTreeView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public NodeTreeView()
		{
			InitializeComponent();
		}
	}
}
