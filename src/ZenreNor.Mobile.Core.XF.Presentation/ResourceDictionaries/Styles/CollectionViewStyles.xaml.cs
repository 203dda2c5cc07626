/*
 * Resource dictionary populated by InitializeComponent from the paired XAML at construction time.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class CollectionViewStyles : ResourceDictionary
	{
		public CollectionViewStyles()
		{
			InitializeComponent();
		}
	}
}
