using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// Describes the taken photos (name, category, body part, laterality) and saves them.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CaptureImageView : RootContentView, ICaptureImageView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public CaptureImageView()
        {
            InitializeComponent();
        }
    }
}
