using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IFavoriteListsView" />
	/// <summary>
	/// Interaction logic for FavoriteListsView.xaml
	/// </summary>
	public partial class FavoriteListsView : RootCollectionView, IFavoriteListsView
	{
		public FavoriteListsView()
		{
			// Loads the XAML layout; named elements stay null before this call completes.
			InitializeComponent();
		}
	}
}
