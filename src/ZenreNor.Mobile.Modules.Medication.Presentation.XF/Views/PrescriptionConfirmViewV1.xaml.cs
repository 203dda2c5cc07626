using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionConfirmViewV1" />.
    /// </summary>
    public partial class PrescriptionConfirmViewV1 : RootContentView, IPrescriptionConfirmViewV1
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionConfirmViewV1"/> class.
        /// </summary>
        public PrescriptionConfirmViewV1()
        {
            InitializeComponent();
        }
    }
}
