using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates.Old
{
	/// <summary>
	/// Control templates of the tabular list views, merged into the application's resources.
	/// </summary>
	public partial class TabularListViewTemplate : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TabularListViewTemplate.xaml.
		/// </summary>
		public TabularListViewTemplate()
		{
			InitializeComponent();
		}
	}
}
