/*
 * Builds an ISessionFluidLossDetailsView content view for Xamarin.Forms whose layout is declared
 * in XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class SessionFluidLossDetailsView : RootContentView, ISessionFluidLossDetailsView
    {
        public SessionFluidLossDetailsView()
        {
            // Creates the XAML-declared controls, so it must run before the view is displayed.
            InitializeComponent();
        }
    }
}
