using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A DICOM study: its metadata, preferred images and series.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentDicomView : RootContentView, IDocumentDicomView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DocumentDicomView()
        {
            InitializeComponent();
        }
    }
}
