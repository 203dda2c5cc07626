/*
 * Resource dictionary; its entries come from the paired XAML loaded in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class ContentViewStyles :ResourceDictionary
	{
		public ContentViewStyles()
		{
			InitializeComponent();
		}
	}
}
