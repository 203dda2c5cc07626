/*
 * Resource dictionary filled by the constructor with the entries declared in the paired XAML.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class NavigationPageStyles : ResourceDictionary
	{
		public NavigationPageStyles()
		{
			InitializeComponent();
		}
	}
}
