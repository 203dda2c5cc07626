using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootContentView" />
	/// <inheritdoc cref="IWorkspaceItemDetailView" />
	/// <summary>
	/// Interaction logic for WorkspaceItemDetailView.xaml
	/// </summary>
	public partial class WorkspaceItemDetailView : RootContentView, IWorkspaceItemDetailView
	{
		public WorkspaceItemDetailView()
		{
			// Loads the view's XAML; elements named in markup exist only after this call returns.
			InitializeComponent();
		}
	}
}
