using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Lab.Presentation.XF.Views
{
    /// <summary>
    /// Shows the lab results of a patient as a table: one row per test, grouped, with a cell per examination.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PatientLabTabularView : RootContentView, IPatientLabTabularView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public PatientLabTabularView()
        {
            InitializeComponent();
        }
    }
}
