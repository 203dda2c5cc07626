using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// A signature to draw and save.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignatureRegionView : RootContentView, ISignatureRegionView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public SignatureRegionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the drawing surface to the view model, which draws on it and wipes it.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ViewModels.SignatureViewModel viewModel)
            {
                viewModel.Renderer = Surface;
                viewModel.ClearAnnotationAction = Surface.Clear;
            }
        }
    }
}
