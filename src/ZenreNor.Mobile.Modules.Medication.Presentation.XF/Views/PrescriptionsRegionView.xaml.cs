using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionsRegionView" />.
    /// </summary>
    public partial class PrescriptionsRegionView : RootCollectionView, IPrescriptionsRegionView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionsRegionView"/> class.
        /// </summary>
        public PrescriptionsRegionView()
        {
            InitializeComponent();
        }
    }
}
