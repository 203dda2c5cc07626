using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IPhysicianWorkspaceView" />
	/// <summary>
	/// Interaction logic for PhysicianWorkspaceView.xaml
	/// </summary>
	public partial class PhysicianWorkspaceView : RootCollectionView, IPhysicianWorkspaceView
	{
		public PhysicianWorkspaceView()
		{
			// Loads the workspace layout from XAML; named elements exist only once this call
			// completes.
			InitializeComponent();
		}
	}
}
