using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IPatientDetailContactView" />
	/// <summary>
	/// Interaction logic for PatientDetailContactView.xaml
	/// </summary>
	public partial class PatientDetailContactView : RootCollectionView, IPatientDetailContactView
	{
		public PatientDetailContactView()
		{
			// Builds the controls from the XAML markup; named elements exist only after this call
			// returns.
			InitializeComponent();
		}
	}
}
