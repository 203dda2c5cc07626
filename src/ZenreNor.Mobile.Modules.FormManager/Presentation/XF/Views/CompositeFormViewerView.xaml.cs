using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.FormManager.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.FormManager.Presentation.XF.Views
{
    /// <summary>
    /// Shows the screens of a composite form, each one resolved from its screen executer's target action link.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompositeFormViewerView : RootContentView, ICompositeFormViewerView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public CompositeFormViewerView()
        {
            InitializeComponent();
        }
    }
}
