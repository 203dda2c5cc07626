using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// One tab of appointment tickets, grouped by month.
    /// </summary>
    public partial class PatientAppointmentsTicketTabContentView : RootCollectionView, IPatientAppointmentsTicketTabContentView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentsTicketTabContentView()
        {
            InitializeComponent();
        }
    }
}
