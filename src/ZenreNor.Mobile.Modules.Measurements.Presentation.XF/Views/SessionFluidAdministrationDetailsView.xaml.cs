/*
 * Builds an ISessionFluidAdministrationDetailsView content view for Xamarin.Forms whose layout
 * comes from XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class SessionFluidAdministrationDetailsView : RootContentView, ISessionFluidAdministrationDetailsView
    {
        public SessionFluidAdministrationDetailsView()
        {
            // Creates the controls declared in the XAML; the view is empty until this runs.
            InitializeComponent();
        }
    }
}
