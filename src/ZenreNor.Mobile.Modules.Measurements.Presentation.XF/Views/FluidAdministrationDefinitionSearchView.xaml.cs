/*
 * Builds an IFluidAdministrationDefinitionSearchView for Xamarin.Forms on the RootCollectionView
 * base, with its layout declared in XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class FluidAdministrationDefinitionSearchView : RootCollectionView, IFluidAdministrationDefinitionSearchView
    {
        public FluidAdministrationDefinitionSearchView()
        {
            // Creates the controls declared in the XAML; leaving it out yields an empty view.
            InitializeComponent();
        }
    }
}
