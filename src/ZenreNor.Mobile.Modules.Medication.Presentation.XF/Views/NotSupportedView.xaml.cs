using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Views
{
    /// <summary>
    /// Implementation of <see cref="INotSupportedView" />.
    /// </summary>
    public partial class NotSupportedView : RootContentView, INotSupportedView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotSupportedView"/> class.
        /// </summary>
        public NotSupportedView()
        {
            InitializeComponent();
        }
    }
}
