using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.FormManager.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.FormManager.Presentation.XF.Views
{
    /// <summary>
    /// Shows a title and an information text, e.g. for a composite form screen that cannot be shown.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationView : RootContentView, IInformationView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public InformationView()
        {
            InitializeComponent();
        }
    }
}
