using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from TabbedPageStyles.xaml.
	/// </summary>
	public partial class TabbedPageStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TabbedPageStyles.xaml.
		/// </summary>
		public TabbedPageStyles()
		{
			InitializeComponent();
		}
	}
}
