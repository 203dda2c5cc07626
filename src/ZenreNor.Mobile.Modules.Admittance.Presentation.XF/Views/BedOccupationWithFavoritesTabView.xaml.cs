/*
 * Code-behind that implements IBedOccupationWithFavoritesTabView on a RootContentView base rather
 * than RootCollectionView; constructing it builds the layout declared in paired XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Views
{
    public partial class BedOccupationWithFavoritesTabView : RootContentView, IBedOccupationWithFavoritesTabView
    {
        public BedOccupationWithFavoritesTabView()
        {
            InitializeComponent();
        }
    }
}
