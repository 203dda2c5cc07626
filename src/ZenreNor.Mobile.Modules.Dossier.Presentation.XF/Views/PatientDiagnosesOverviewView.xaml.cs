using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootCollectionView" />
	/// <inheritdoc cref="IPatientDiagnosesOverviewView" />
	/// <summary>
	/// Interaction logic for PatientDiagnosesOverviewView.xaml
	/// </summary>
	public partial class PatientDiagnosesOverviewView : RootCollectionView, IPatientDiagnosesOverviewView
	{
		public PatientDiagnosesOverviewView()
		{
			// Loads the view's XAML markup, so any code using named elements has to come after it.
			InitializeComponent();
		}
	}
}
