using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The visits of one past homecare activities overview.
    /// </summary>
    public partial class PastHomecareAppointmentsView : RootCollectionView, IPastHomecareAppointmentsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public PastHomecareAppointmentsView()
        {
            InitializeComponent();
        }
    }
}
