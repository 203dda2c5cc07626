/*
 * Resource dictionary that holds no entries until the paired XAML loads.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class CardViewStyles : ResourceDictionary
	{
		public CardViewStyles()
		{
			InitializeComponent();
		}
	}
}
