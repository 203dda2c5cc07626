using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views
{
	/// <inheritdoc cref="RootContentView" />
	/// <inheritdoc cref="IAddPatientToFavoriteListView" />
	/// <summary>
	/// Interaction logic for AddPatientToFavoriteListView.xaml
	/// </summary>
	public partial class AddPatientToFavoriteListView : RootContentView, IAddPatientToFavoriteListView
	{
		public AddPatientToFavoriteListView()
		{
			// Builds the controls declared in the XAML markup; named elements stay null until this
			// returns.
			InitializeComponent();
		}
	}
}
