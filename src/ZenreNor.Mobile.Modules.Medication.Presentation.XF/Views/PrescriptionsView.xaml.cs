using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IPrescriptionsView" />.
    /// </summary>
    public partial class PrescriptionsView : RootContentView, IPrescriptionsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionsView"/> class.
        /// </summary>
        public PrescriptionsView()
        {
            InitializeComponent();
        }
    }
}
