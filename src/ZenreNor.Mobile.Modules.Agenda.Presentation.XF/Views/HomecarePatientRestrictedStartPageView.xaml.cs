using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// The start page of a visit of another executer.
    /// </summary>
    public partial class HomecarePatientRestrictedStartPageView : RootContentView, IHomecarePatientRestrictedStartPageView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecarePatientRestrictedStartPageView()
        {
            InitializeComponent();
        }
    }
}
