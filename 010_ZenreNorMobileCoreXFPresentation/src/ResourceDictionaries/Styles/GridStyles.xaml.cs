using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	[XamlFilePath("ResourceDictionaries\\Styles\\GridStyles.xaml")]
	public partial class GridStyles : ResourceDictionary
	{
		public GridStyles()
		{
			// Fills this dictionary from GridStyles.xaml; otherwise it stays empty.
			InitializeComponent();
		}
	}
}
