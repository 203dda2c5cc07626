using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// An image that can be scrolled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleImageZoomScrollView : RootContentView, ISingleImageZoomScrollView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SingleImageZoomScrollView()
        {
            InitializeComponent();
        }
    }
}
