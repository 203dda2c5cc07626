/*
 * Builds an IFluidLossDefinitionSearchView for Xamarin.Forms on the RootCollectionView base, with
 * its layout taken from XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class FluidLossDefinitionSearchView : RootCollectionView, IFluidLossDefinitionSearchView
    {
        public FluidLossDefinitionSearchView()
        {
            // Creates the controls declared in the XAML so the view is not left empty.
            InitializeComponent();
        }
    }
}
