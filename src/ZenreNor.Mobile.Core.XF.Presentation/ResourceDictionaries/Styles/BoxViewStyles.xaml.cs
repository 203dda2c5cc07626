/*
 * Resource dictionary; the constructor loads its entries from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class BoxViewStyles : ResourceDictionary
	{
		public BoxViewStyles()
		{
			InitializeComponent();
		}
	}
}
