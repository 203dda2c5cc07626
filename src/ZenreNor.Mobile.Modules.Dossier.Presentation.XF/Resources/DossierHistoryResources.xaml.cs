using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Resources
{
	/// <inheritdoc cref="ResourceDictionary" />
	/// <summary>
	/// Resources are defined here, instead of in code, purely because of the ability to view them in design mode,
	/// if this would have been solved in Xamarin.Forms else these could go.
	/// </summary>
	public partial class DossierHistoryResources : ResourceDictionary
	{
		public DossierHistoryResources()
		{
			// Fills the dictionary from its XAML, so its keyed resources exist only after this
			// returns.
			InitializeComponent();
		}
	}
}
