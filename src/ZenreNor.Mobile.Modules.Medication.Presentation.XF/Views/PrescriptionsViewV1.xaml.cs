using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionsViewV1" />.
    /// </summary>
    public partial class PrescriptionsViewV1 : RootContentView, IPrescriptionsViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionsViewV1"/> class.
        /// </summary>
        public PrescriptionsViewV1()
        {
            InitializeComponent();
        }
    }
}
