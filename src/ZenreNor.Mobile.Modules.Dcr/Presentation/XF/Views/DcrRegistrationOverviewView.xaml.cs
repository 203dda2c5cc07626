using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF.Views
{
    /// <summary>
    /// Shows the DCR registrations of the patient for the given functional types, with add, edit and delete.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DcrRegistrationOverviewView : RootCollectionView, IDcrRegistrationOverviewView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public DcrRegistrationOverviewView()
        {
            InitializeComponent();
        }
    }
}
