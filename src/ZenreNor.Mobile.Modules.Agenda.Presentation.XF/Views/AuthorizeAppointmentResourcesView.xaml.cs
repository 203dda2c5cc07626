/*
 * Code-behind that ties the XAML markup to RootContentView and IAuthorizeAppointmentResourcesView,
 * with no behavior beyond construction.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for AuthorizeAppointmentResourcesView.xaml
    /// </summary>
    public partial class AuthorizeAppointmentResourcesView : RootContentView, IAuthorizeAppointmentResourcesView
    {
        public AuthorizeAppointmentResourcesView()
        {
            // Creates the control tree described in the paired XAML, and the view shows nothing
            // without it.
            InitializeComponent();
        }
    }
}
