using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="IReadOnlyHistoryWidgetView" />
	/// <inheritdoc cref="RootCollectionView" />
	/// <summary>
	/// Interaction logic for ReadOnlyHistoryWidgetView.xaml
	/// </summary>
	public partial class ReadOnlyHistoryWidgetView : RootCollectionView, IReadOnlyHistoryWidgetView
	{
		public ReadOnlyHistoryWidgetView()
		{
			// Loads the XAML-declared layout; named elements stay null until this call returns.
			InitializeComponent();
		}
	}
}
