using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from StepperStyles.xaml.
	/// </summary>
	public partial class StepperStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from StepperStyles.xaml.
		/// </summary>
		public StepperStyles()
		{
			InitializeComponent();
		}
	}
}
