/*
 * Code-behind for a XAML view whose only work is building its markup when it is constructed.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class AuthorizeAppointmentPatientView : RootContentView, IAuthorizeAppointmentPatientView
    {
        /// <summary>
        /// Constructor initializing components in the xaml file
        /// </summary>
        public AuthorizeAppointmentPatientView()
        {
            // Parses the paired XAML and assigns fields for named elements, so any setup added
            // later belongs after this call.
            InitializeComponent();
        }
    }
}
