/*
 * Resource dictionary that stays empty until its constructor loads the entries from the paired
 * XAML.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries
{
	public partial class Colors : ResourceDictionary
	{
		public Colors()
		{
			InitializeComponent();
		}
	}
}
