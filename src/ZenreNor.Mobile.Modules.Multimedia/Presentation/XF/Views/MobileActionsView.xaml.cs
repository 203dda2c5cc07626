using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The choice of a multimedia action.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobileActionsView : RootCollectionView, IMobileActionsView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public MobileActionsView()
        {
            InitializeComponent();
        }
    }
}
