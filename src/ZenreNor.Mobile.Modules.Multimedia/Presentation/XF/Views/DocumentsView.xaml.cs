using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The patient's multimedia documents in groups; a group can show more.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentsView : RootCollectionView, IDocumentsView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DocumentsView()
        {
            InitializeComponent();
        }
    }
}
