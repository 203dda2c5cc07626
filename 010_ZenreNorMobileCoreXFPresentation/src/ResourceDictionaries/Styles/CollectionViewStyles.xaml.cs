using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	[XamlFilePath("ResourceDictionaries\\Styles\\CollectionViewStyles.xaml")]
	public partial class CollectionViewStyles : ResourceDictionary
	{
		public CollectionViewStyles()
		{
			// Fills this dictionary from CollectionViewStyles.xaml; otherwise it stays empty.
			InitializeComponent();
		}
	}
}
