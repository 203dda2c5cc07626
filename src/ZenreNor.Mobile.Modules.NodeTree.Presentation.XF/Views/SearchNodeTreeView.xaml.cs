using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Views;

namespace ZenreNor.Mobile.Modules.NodeTree.Presentation.XF.Views
{
	/// <summary>
	/// The search for nodes of the node tree.
	/// </summary>
	public partial class SearchNodeTreeView : RootCollectionView, ISearchNodeTreeView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public SearchNodeTreeView()
		{
			InitializeComponent();
		}
	}
}
