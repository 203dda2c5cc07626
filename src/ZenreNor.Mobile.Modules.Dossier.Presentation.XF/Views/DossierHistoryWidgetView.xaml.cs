using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IDossierHistoryWidgetView" />
	/// <summary>
	/// Interaction logic for DossierHistoryWidgetView.xaml
	/// </summary>
	public partial class DossierHistoryWidgetView : RootCollectionView, IDossierHistoryWidgetView
	{
		public DossierHistoryWidgetView()
		{
			// Builds the widget from its XAML markup; elements named there exist only after this
			// call.
			InitializeComponent();
		}
	}
}
