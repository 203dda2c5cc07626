/*
 * Code-behind that gives ILegacyBedOccupationView a RootCollectionView implementation;
 * constructing it builds the layout declared in paired XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Views
{
    public partial class LegacyBedOccupationView : RootCollectionView, ILegacyBedOccupationView
    {
        public LegacyBedOccupationView()
        {
            InitializeComponent();
        }
    }
}
