/*
 * Builds an IFluidAdministrationView content view for Xamarin.Forms whose layout is declared in
 * XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class FluidAdministrationView : RootContentView, IFluidAdministrationView
    {
        public FluidAdministrationView()
        {
            // Creates the controls declared in the XAML; without it nothing is displayed.
            InitializeComponent();
        }
    }
}
