using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Dcr.Presentation.XF.Views
{
    /// <summary>
    /// Shows the medical history of the patient.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalHistoryView : RootCollectionView, IMedicalHistoryView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public MedicalHistoryView()
        {
            InitializeComponent();
        }
    }
}
