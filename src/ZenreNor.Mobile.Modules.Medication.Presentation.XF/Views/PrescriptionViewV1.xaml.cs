using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionViewV1" />.
    /// </summary>
    public partial class PrescriptionViewV1 : RootContentView, IPrescriptionViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionViewV1"/> class.
        /// </summary>
        public PrescriptionViewV1()
        {
            InitializeComponent();
        }
    }
}
