/*
 * Joins the XAML markup to RootContentView and IAppointmentDetailsView, and adds no behavior of
 * its own.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for AppointmentDetailsView.xaml
    /// </summary>
    public partial class AppointmentDetailsView : RootContentView, IAppointmentDetailsView
    {
        public AppointmentDetailsView()
        {
            // Loads the controls declared in XAML, and elements named in the markup stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
