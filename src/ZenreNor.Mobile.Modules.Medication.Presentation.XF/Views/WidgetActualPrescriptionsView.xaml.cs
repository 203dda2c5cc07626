using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IWidgetActualPrescriptionsView" />.
    /// </summary>
    public partial class WidgetActualPrescriptionsView : RootCollectionView, IWidgetActualPrescriptionsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetActualPrescriptionsView"/> class.
        /// </summary>
        public WidgetActualPrescriptionsView()
        {
            InitializeComponent();
        }
    }
}
