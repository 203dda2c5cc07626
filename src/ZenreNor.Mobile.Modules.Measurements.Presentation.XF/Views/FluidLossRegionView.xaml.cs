/*
 * Builds an IFluidLossRegionView content view for Xamarin.Forms whose layout comes from XAML
 * markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class FluidLossRegionView : RootContentView, IFluidLossRegionView
    {
        public FluidLossRegionView()
        {
            // Must run before the view is shown, since its XAML controls exist only afterwards.
            InitializeComponent();
        }
    }
}
