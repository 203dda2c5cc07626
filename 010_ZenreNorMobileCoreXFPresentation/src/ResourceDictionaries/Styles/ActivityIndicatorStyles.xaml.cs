using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	[XamlFilePath("ResourceDictionaries\\Styles\\ActivityIndicatorStyles.xaml")]
	public partial class ActivityIndicatorStyles : ResourceDictionary
	{
		public ActivityIndicatorStyles()
		{
			// Fills this dictionary from ActivityIndicatorStyles.xaml; otherwise it stays empty.
			InitializeComponent();
		}
	}
}
