using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IDossierCoreDataWidgetView" />
	/// <summary>
	/// Interaction logic for DossierCoreDataWidgetView.xaml
	/// </summary>
	public partial class DossierCoreDataWidgetView : RootCollectionView, IDossierCoreDataWidgetView
	{
		public DossierCoreDataWidgetView()
		{
			// Loads the XAML-declared layout; nothing defined in markup exists before this call
			// completes.
			InitializeComponent();
		}
	}
}
