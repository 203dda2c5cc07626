/*
 * Resource dictionary populated from the paired XAML during construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class ImageStyles : ResourceDictionary
	{
		public ImageStyles()
		{
			InitializeComponent();
		}
	}
}
