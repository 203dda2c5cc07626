using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates.Old
{
	/// <summary>
	/// The implicit style of TabularListViewItem: its content with the dimming overlay and the unselect button.
	/// </summary>
	public partial class TabularListViewItemTemplate : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TabularListViewItemTemplate.xaml.
		/// </summary>
		public TabularListViewItemTemplate()
		{
			InitializeComponent();
		}
	}
}
