/*
 * Resource dictionary whose entries are read from its paired XAML when the constructor runs.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries
{
	public partial class OnPlatformsSettings : ResourceDictionary
	{
		public OnPlatformsSettings()
		{
			InitializeComponent();
		}
	}
}
