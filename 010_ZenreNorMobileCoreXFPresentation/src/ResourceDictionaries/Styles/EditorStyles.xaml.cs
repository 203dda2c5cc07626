using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	[XamlFilePath("ResourceDictionaries\\Styles\\EditorStyles.xaml")]
	public partial class EditorStyles : ResourceDictionary
	{
		public EditorStyles()
		{
			// Fills this dictionary from EditorStyles.xaml; otherwise it stays empty.
			InitializeComponent();
		}
	}
}
