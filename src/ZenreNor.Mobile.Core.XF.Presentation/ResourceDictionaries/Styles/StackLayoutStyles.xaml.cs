using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from StackLayoutStyles.xaml.
	/// </summary>
	public partial class StackLayoutStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from StackLayoutStyles.xaml.
		/// </summary>
		public StackLayoutStyles()
		{
			InitializeComponent();
		}
	}
}
