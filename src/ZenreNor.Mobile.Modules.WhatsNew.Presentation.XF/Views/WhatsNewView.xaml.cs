using System.ComponentModel;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF.Views
{
	///<summary>
    /// A view used to display items from WhatsNew view model.
    ///</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class WhatsNewView : IWhatsNewView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WhatsNewView" />.
        /// </summary>
        public WhatsNewView()
		{
			// The XAML root element, RootCollectionView, sets this class's base type; RootPage and
			// the layout exist only after this call.
			InitializeComponent();
		}
    }
}
