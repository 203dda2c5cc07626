using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionTemplatesView" />.
    /// </summary>
    public partial class PrescriptionTemplatesView : RootCollectionView, IPrescriptionTemplatesView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionTemplatesView"/> class.
        /// </summary>
        public PrescriptionTemplatesView()
        {
            InitializeComponent();
        }
    }
}
