/*
 * Code-behind that ties the XAML markup to RootContentView and IMutateAppointmentView, and adds
 * nothing beyond construction.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for MutateAppointmentView.xaml
    /// </summary>
    public partial class MutateAppointmentView : RootContentView, IMutateAppointmentView
    {
        public MutateAppointmentView()
        {
            // Builds the controls declared in XAML, and named elements are null until this runs.
            InitializeComponent();
        }
    }
}
