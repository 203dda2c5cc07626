using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The routes of an agenda on a day, one per executer.
    /// </summary>
    public partial class SelectPhysicianByHomecareActivitiesOverviewView : RootCollectionView, ISelectPhysicianByHomecareActivitiesOverviewView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public SelectPhysicianByHomecareActivitiesOverviewView()
        {
            InitializeComponent();
        }
    }
}
