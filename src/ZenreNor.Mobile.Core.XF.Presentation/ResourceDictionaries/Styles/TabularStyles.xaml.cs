using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from TabularStyles.xaml.
	/// </summary>
	public partial class TabularStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TabularStyles.xaml.
		/// </summary>
		public TabularStyles()
		{
			InitializeComponent();
		}
	}
}
