using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The start page of a homecare visit.
    /// </summary>
    public partial class HomecarePatientStartPageView : RootContentView, IHomecarePatientStartPageView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecarePatientStartPageView()
        {
            InitializeComponent();
        }
    }
}
