using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The images of a DICOM series; a tap opens the image.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DicomImageCollectionRegionView : RootCollectionView, IDicomImageCollectionRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DicomImageCollectionRegionView()
        {
            InitializeComponent();
        }
    }
}
