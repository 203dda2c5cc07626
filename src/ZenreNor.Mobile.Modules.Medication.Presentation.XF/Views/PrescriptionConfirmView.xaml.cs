using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionConfirmView" />.
    /// </summary>
    public partial class PrescriptionConfirmView : RootContentView, IPrescriptionConfirmView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionConfirmView"/> class.
        /// </summary>
        public PrescriptionConfirmView()
        {
            InitializeComponent();
        }
    }
}
