using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The agenda of a sub-agenda on a day, grouped by location.
    /// </summary>
    public partial class SelectPatientByMyAppointmentView : RootCollectionView, ISelectPatientByMyAppointmentView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public SelectPatientByMyAppointmentView()
        {
            InitializeComponent();
        }
    }
}
