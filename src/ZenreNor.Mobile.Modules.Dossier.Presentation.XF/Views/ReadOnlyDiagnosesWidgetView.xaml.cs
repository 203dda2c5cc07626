using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="IReadOnlyDiagnosesWidgetView" />
	/// <inheritdoc cref="RootCollectionView" />
	/// <summary>
	/// Interaction logic for ReadOnlyDiagnosesWidgetView.xaml
	/// </summary>
	public partial class ReadOnlyDiagnosesWidgetView : RootCollectionView, IReadOnlyDiagnosesWidgetView
	{
		public ReadOnlyDiagnosesWidgetView()
		{
			// Builds the controls from the XAML markup; code using named elements must come after
			// this.
			InitializeComponent();
		}
	}
}
