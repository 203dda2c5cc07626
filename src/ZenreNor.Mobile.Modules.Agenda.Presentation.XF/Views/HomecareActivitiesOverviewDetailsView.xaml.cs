/*
 * Code-behind for a XAML view derived from RootCollectionView that only builds its markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class HomecareActivitiesOverviewDetailsView : RootCollectionView, IHomecareActivitiesOverviewDetailsView
    {
        public HomecareActivitiesOverviewDetailsView()
        {
            // Creates the controls from the paired XAML, and the view renders nothing without it.
            InitializeComponent();
        }
    }
}
