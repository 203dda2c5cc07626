using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from SectionViewStyles.xaml.
	/// </summary>
	public partial class SectionViewStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from SectionViewStyles.xaml.
		/// </summary>
		public SectionViewStyles()
		{
			InitializeComponent();
		}
	}
}
