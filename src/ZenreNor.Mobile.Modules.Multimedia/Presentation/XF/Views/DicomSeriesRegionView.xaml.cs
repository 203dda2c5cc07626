using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// Pages through the documents of a series.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DicomSeriesRegionView : RootContentView, IDicomSeriesRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DicomSeriesRegionView()
        {
            InitializeComponent();
        }
    }
}
