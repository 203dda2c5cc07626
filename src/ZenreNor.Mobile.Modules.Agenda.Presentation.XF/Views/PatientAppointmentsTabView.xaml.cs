using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The upcoming, past and waiting list appointments of agendas, one tab each.
    /// </summary>
    public partial class PatientAppointmentsTabView : RootContentView, IPatientAppointmentsTabView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentsTabView()
        {
            InitializeComponent();
        }
    }
}
