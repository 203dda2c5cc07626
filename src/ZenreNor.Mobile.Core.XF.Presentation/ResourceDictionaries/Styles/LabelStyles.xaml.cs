/*
 * Resource dictionary; InitializeComponent in the constructor reads its entries from the paired
 * XAML.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class LabelStyles : ResourceDictionary
	{
		public LabelStyles()
		{
			InitializeComponent();
		}
	}
}
