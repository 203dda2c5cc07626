using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Picks the visits to take on from another route.
    /// </summary>
    public partial class HomecareTakeOnAppointmentsFromRoutesSelectionView : RootCollectionView, IHomecareTakeOnAppointmentsFromRoutesSelectionView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecareTakeOnAppointmentsFromRoutesSelectionView()
        {
            InitializeComponent();
        }
    }
}
