using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A DICOM image above its metadata.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleDicomImageView : RootContentView, ISingleDicomImageView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SingleDicomImageView()
        {
            InitializeComponent();
        }
    }
}
