using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionsRegionViewV1" />.
    /// </summary>
    public partial class PrescriptionsRegionViewV1 : RootCollectionView, IPrescriptionsRegionViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionsRegionViewV1"/> class.
        /// </summary>
        public PrescriptionsRegionViewV1()
        {
            InitializeComponent();
        }
    }
}
