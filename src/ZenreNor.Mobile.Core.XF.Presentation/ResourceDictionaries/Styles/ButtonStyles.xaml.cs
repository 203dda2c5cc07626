/*
 * Resource dictionary whose entries the constructor reads from the paired XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class ButtonStyles : ResourceDictionary
	{
		public ButtonStyles()
		{
			InitializeComponent();
		}
	}
}
