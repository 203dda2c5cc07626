/*
 * Code-behind that gives a root collection view its XAML layout and exposes it as
 * IMdcRegistrationDetailView.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.MDC.Publics.Views;

namespace ZenreNor.Mobile.Modules.MDC.Presentation.XF.Views
{
    public partial class MdcRegistrationDetailView : RootCollectionView, IMdcRegistrationDetailView
    {
        public MdcRegistrationDetailView()
        {
            // Loads the XAML markup; without this call the view has no content.
            InitializeComponent();
        }
    }
}
