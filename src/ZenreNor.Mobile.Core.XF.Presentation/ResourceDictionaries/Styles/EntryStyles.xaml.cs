/*
 * Resource dictionary; each instance loads its entries from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class EntryStyles : ResourceDictionary
	{
		public EntryStyles()
		{
			InitializeComponent();
		}
	}
}
