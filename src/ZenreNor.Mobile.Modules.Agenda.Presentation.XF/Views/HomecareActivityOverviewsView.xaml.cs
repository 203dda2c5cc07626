using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// My homecare activities overviews of the last two weeks.
    /// </summary>
    public partial class HomecareActivityOverviewsView : RootCollectionView, IHomecareActivityOverviewsView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecareActivityOverviewsView()
        {
            InitializeComponent();
        }
    }
}
