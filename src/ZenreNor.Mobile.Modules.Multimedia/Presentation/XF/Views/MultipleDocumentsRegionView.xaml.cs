using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// Pages through a document's images; a tap opens the one in view.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultipleDocumentsRegionView : RootContentView, IMultipleDocumentsRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public MultipleDocumentsRegionView()
        {
            InitializeComponent();
        }
    }
}
