using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// An ECG with its measurements.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EcgView : RootContentView, IEcgView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public EcgView()
        {
            InitializeComponent();
        }
    }
}
