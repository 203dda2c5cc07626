using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates.Old
{
	/// <summary>
	/// Control templates of the data retriever tiles, merged into the application's resources.
	/// </summary>
	public partial class DataRetrieverTileControlTemplate : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from DataRetrieverTileControlTemplate.xaml.
		/// </summary>
		public DataRetrieverTileControlTemplate()
		{
			InitializeComponent();
		}
	}
}
