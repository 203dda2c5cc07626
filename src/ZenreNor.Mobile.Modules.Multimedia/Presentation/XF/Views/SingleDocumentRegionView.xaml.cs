using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A single image of a document.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleDocumentRegionView : RootContentView, ISingleDocumentRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SingleDocumentRegionView()
        {
            InitializeComponent();
        }
    }
}
