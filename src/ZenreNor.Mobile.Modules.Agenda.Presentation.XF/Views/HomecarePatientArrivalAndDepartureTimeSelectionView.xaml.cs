using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Picks the arrival and departure time of a visit.
    /// </summary>
    public partial class HomecarePatientArrivalAndDepartureTimeSelectionView : RootContentView, IHomecarePatientArrivalAndDepartureTimeSelectionView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecarePatientArrivalAndDepartureTimeSelectionView()
        {
            InitializeComponent();
        }
    }
}
