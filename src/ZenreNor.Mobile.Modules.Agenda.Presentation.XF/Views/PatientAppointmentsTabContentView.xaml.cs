using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// One tab of patient appointments, grouped by date.
    /// </summary>
    public partial class PatientAppointmentsTabContentView : RootCollectionView, IPatientAppointmentsTabContentView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PatientAppointmentsTabContentView()
        {
            InitializeComponent();
        }
    }
}
