using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootContentView" />
	/// <inheritdoc cref="IPatientInfoView" />
	/// <summary>
	/// Interaction logic for PatientInfoView.xaml
	/// </summary>
	public partial class PatientInfoView : RootContentView, IPatientInfoView
	{
		public PatientInfoView()
		{
			// Creates the XAML-declared controls; named elements are null until this call returns.
			InitializeComponent();
		}
	}
}
