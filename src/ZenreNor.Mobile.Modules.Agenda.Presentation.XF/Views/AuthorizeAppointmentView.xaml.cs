/*
 * Code-behind for a XAML view on RootContentView that does nothing but build its markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class AuthorizeAppointmentView : RootContentView, IAuthorizeAppointmentView
    {
        public AuthorizeAppointmentView()
        {
            // Loads the paired XAML, which gives the view all of its content.
            InitializeComponent();
        }
    }
}
