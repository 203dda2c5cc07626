using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	[XamlFilePath("ResourceDictionaries\\Styles\\LabelStyles.xaml")]
	public partial class LabelStyles : ResourceDictionary
	{
		public LabelStyles()
		{
			// Fills this dictionary from LabelStyles.xaml; otherwise it stays empty.
			InitializeComponent();
		}
	}
}
