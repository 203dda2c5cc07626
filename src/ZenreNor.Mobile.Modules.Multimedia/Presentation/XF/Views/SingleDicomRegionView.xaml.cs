using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A DICOM document as its JPEG image.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleDicomRegionView : RootContentView, ISingleDicomRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SingleDicomRegionView()
        {
            InitializeComponent();
        }
    }
}
