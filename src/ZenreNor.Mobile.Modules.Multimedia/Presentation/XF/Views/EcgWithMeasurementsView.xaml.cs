using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// One ECG image with the measurements.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EcgWithMeasurementsView : RootContentView, IEcgWithMeasurementsView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public EcgWithMeasurementsView()
        {
            InitializeComponent();
        }
    }
}
