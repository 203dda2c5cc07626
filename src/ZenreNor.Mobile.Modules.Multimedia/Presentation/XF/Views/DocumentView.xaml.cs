using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// An image document.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentView : RootContentView, IDocumentView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DocumentView()
        {
            InitializeComponent();
        }
    }
}
