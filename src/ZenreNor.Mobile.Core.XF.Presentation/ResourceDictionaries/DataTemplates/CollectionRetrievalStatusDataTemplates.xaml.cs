using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.DataTemplates
{
	/// <summary>
	/// Resource dictionary filled from CollectionRetrievalStatusDataTemplates.xaml.
	/// </summary>
	public partial class CollectionRetrievalStatusDataTemplates : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from CollectionRetrievalStatusDataTemplates.xaml.
		/// </summary>
		public CollectionRetrievalStatusDataTemplates()
		{
			InitializeComponent();
		}
	}
}
