using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The metadata and the images of a DICOM series.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DicomImagesView : RootContentView, IDicomImagesView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DicomImagesView()
        {
            InitializeComponent();
        }
    }
}
