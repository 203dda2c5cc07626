/*
 * Resource dictionary filled from the paired XAML by InitializeComponent in its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class ActivityIndicatorStyles : ResourceDictionary
	{
		public ActivityIndicatorStyles()
		{
			InitializeComponent();
		}
	}
}
