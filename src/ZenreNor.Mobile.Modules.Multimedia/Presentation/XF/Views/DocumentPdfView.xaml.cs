using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A PDF, TIFF or office document shown as its images.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentPdfView : RootContentView, IDocumentPdfView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DocumentPdfView()
        {
            InitializeComponent();
        }
    }
}
