/*
 * Code-behind that gives a root collection view its XAML layout and exposes it as
 * IMdcPatientsInPlanningView.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.MDC.Publics.Views;

namespace ZenreNor.Mobile.Modules.MDC.Presentation.XF.Views
{
    public partial class MdcPatientsInPlanningView : RootCollectionView, IMdcPatientsInPlanningView
    {
        public MdcPatientsInPlanningView()
        {
            // Loads the XAML markup; without this call the view has no content.
            InitializeComponent();
        }
    }
}
