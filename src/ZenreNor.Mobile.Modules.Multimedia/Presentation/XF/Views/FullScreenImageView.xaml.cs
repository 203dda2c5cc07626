using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A taken photo full screen, with the choice to delete it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullScreenImageView : RootContentView, IFullScreenImageView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public FullScreenImageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the photo's bytes, which no binding converter turns into an image source.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            byte[] data = (BindingContext as ViewModels.FullScreenImageViewModel)?.ImageData;
            Photo.Source = data == null ? null : ImageSource.FromStream(() => new System.IO.MemoryStream(data));
        }
    }
}
