using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionEditView" />.
    /// </summary>
    public partial class PrescriptionEditView : RootContentView, IPrescriptionEditView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionEditView"/> class.
        /// </summary>
        public PrescriptionEditView()
        {
            InitializeComponent();
        }
    }
}
