using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IDossierDiagnosesWidgetView" />
	/// <summary>
	/// Interaction logic for DossierDiagnosesWidgetView.xaml
	/// </summary>
	public partial class DossierDiagnosesWidgetView : RootCollectionView, IDossierDiagnosesWidgetView
	{
		public DossierDiagnosesWidgetView()
		{
			// Creates the controls from the XAML markup, so any code using named elements must
			// follow this.
			InitializeComponent();
		}
	}
}
