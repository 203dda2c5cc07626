using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IDossierHistoryView" />
	/// <summary>
	/// Interaction logic for DossierHistoryView.xaml
	/// </summary>
	public partial class DossierHistoryView : RootCollectionView, IDossierHistoryView
	{
		public DossierHistoryView()
		{
			// Loads the view's XAML; named elements declared in markup are null until this call
			// returns.
			InitializeComponent();
		}
	}
}
