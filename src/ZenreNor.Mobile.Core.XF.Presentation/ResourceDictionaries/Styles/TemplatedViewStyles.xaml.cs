using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from TemplatedViewStyles.xaml.
	/// </summary>
	public partial class TemplatedViewStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TemplatedViewStyles.xaml.
		/// </summary>
		public TemplatedViewStyles()
		{
			InitializeComponent();
		}
	}
}
