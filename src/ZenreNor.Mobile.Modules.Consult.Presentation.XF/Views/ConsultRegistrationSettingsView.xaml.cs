using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF.Views
{
    /// <summary>
    /// Displays the consult registration settings.
    /// </summary>
    public partial class ConsultRegistrationSettingsView : RootContentView, IConsultRegistrationSettingsView
    {
        /// <summary>
        /// Initializes a new instance of the ConsultRegistrationSettingsView class.
        /// </summary>
        public ConsultRegistrationSettingsView()
        {
            // Builds the layout from the XAML file; named elements stay null until this runs, so
            // any code touching them must come after it.
            InitializeComponent();
        }
    }
}
