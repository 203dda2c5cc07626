using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Allergy.Presentation.XF.Views
{
	/// <summary>
	/// Template view that renders a single allergy for a patient.
	/// </summary>
	public partial class AllergyItemView : TemplatedGrid
	{
		public AllergyItemView()
		{
			// Loads the XAML markup; without it the template renders nothing.
			InitializeComponent();
		}
	}
}
