/*
 * Resource dictionary filled from the paired XAML when an instance is created.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	public partial class EditorStyles : ResourceDictionary
	{
		public EditorStyles()
		{
			InitializeComponent();
		}
	}
}
