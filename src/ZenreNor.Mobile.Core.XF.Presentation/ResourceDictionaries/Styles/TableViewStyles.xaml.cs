using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from TableViewStyles.xaml.
	/// </summary>
	public partial class TableViewStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TableViewStyles.xaml.
		/// </summary>
		public TableViewStyles()
		{
			InitializeComponent();
		}
	}
}
