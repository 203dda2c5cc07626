/*
 * Resource dictionary; constructing it loads the entries defined in the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class FrameStyles : ResourceDictionary
	{
		public FrameStyles()
		{
			InitializeComponent();
		}
	}
}
