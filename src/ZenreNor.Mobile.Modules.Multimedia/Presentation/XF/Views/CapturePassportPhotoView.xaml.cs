using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// Saves a taken passport photo of the patient.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CapturePassportPhotoView : RootContentView, ICapturePassportPhotoView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public CapturePassportPhotoView()
        {
            InitializeComponent();
        }
    }
}
