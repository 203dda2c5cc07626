/*
 * Code-behind for a collection view whose layout comes entirely from its XAML file. It adds no
 * logic beyond loading that markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IDossierOtherHistoryWidgetView" />
	/// <summary>
	/// Interaction logic for DossierOtherHistoryWidgetView.xaml
	/// </summary>
	public partial class DossierOtherHistoryWidgetView : RootCollectionView, IDossierOtherHistoryWidgetView
	{
		public DossierOtherHistoryWidgetView()
		{
			// Builds the controls declared in the paired XAML so they exist before bindings apply.
			InitializeComponent();
		}
	}
}
