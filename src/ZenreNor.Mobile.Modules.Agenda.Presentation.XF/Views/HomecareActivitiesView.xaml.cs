/*
 * Code-behind for a XAML view on RootCollectionView with no behavior beyond loading markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    public partial class HomecareActivitiesView : RootCollectionView, IHomecareActivitiesView
    {
        public HomecareActivitiesView()
        {
            // Builds the view's content from the paired XAML file.
            InitializeComponent();
        }
    }
}
