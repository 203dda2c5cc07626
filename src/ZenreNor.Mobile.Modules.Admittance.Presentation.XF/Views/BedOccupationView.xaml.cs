/*
 * Code-behind that gives IBedOccupationView a RootCollectionView implementation; constructing it
 * builds the layout declared in paired XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Views
{
    public partial class BedOccupationView : RootCollectionView, IBedOccupationView
    {
        public BedOccupationView()
        {
            InitializeComponent();
        }
    }
}
