using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="IMoveAdministrationView" />.
    /// </summary>
    public partial class MoveAdministrationView : RootContentView, IMoveAdministrationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MoveAdministrationView"/> class.
        /// </summary>
        public MoveAdministrationView()
        {
            InitializeComponent();
        }
    }
}
