using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionsViewV2" />.
    /// </summary>
    public partial class PrescriptionsViewV2 : RootContentView, IPrescriptionsViewV2
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionsViewV2"/> class.
        /// </summary>
        public PrescriptionsViewV2()
        {
            InitializeComponent();
        }
    }
}
