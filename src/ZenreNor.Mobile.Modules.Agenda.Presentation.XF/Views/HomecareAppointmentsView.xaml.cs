using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// My homecare route: the visits of yesterday, today and tomorrow.
    /// </summary>
    public partial class HomecareAppointmentsView : RootCollectionView, IHomecareAppointmentsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecareAppointmentsView()
        {
            InitializeComponent();
        }
    }
}
