using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionView" />.
    /// </summary>
    public partial class PrescriptionView : RootContentView, IPrescriptionView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionView"/> class.
        /// </summary>
        public PrescriptionView()
        {
            InitializeComponent();
        }
    }
}
