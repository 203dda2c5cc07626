/*
 * Resource dictionary whose entries are read from the paired XAML on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class SearchBarStyles : ResourceDictionary
	{
		public SearchBarStyles()
		{
			InitializeComponent();
		}
	}
}
