/*
 * Resource dictionary whose entries are loaded from the paired XAML in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class GridStyles : ResourceDictionary
	{
		public GridStyles()
		{
			InitializeComponent();
		}
	}
}
