using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Patient.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Patient.Presentation.XF.Views
{
    /// <summary>
    /// View which shows the procedure to execute when the platform is launched directly to conduct an emergency procedure.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergencyProcedureView : RootCollectionView, IEmergencyProcedureView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public EmergencyProcedureView()
        {
            // InitializeComponent loads the compiled XAML; elements named in it stay null until
            // this returns, so it must run first in the constructor.
            InitializeComponent();
        }
    }
}
