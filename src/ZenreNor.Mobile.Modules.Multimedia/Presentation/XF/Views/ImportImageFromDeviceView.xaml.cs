using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// Picks images from the device to save as documents.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImportImageFromDeviceView : RootContentView, IImportImageFromDeviceView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public ImportImageFromDeviceView()
        {
            InitializeComponent();
        }
    }
}
