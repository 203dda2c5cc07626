using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The read-only pages of a homecare patient.
    /// </summary>
    public partial class HomecarePatientActivityReadOnlyOverviewView : RootContentView, IHomecarePatientActivityReadOnlyOverviewView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecarePatientActivityReadOnlyOverviewView()
        {
            InitializeComponent();
        }
    }
}
