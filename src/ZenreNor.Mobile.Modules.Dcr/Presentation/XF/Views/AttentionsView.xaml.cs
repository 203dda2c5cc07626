using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF.Views
{
    /// <summary>
    /// Shows the attentions on the current location.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttentionsView : RootCollectionView, IAttentionsView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public AttentionsView()
        {
            InitializeComponent();
        }
    }
}
