using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates
{
	/// <summary>
	/// Resource dictionary filled from BarcodeViewControlTemplate.xaml.
	/// </summary>
	public partial class BarcodeViewControlTemplate : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from BarcodeViewControlTemplate.xaml.
		/// </summary>
		public BarcodeViewControlTemplate()
		{
			InitializeComponent();
		}
	}
}
