/*
 * Resource dictionary whose entries exist only after the constructor loads the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class ListViewStyles : ResourceDictionary
	{
		public ListViewStyles()
		{
			InitializeComponent();
		}
	}
}
