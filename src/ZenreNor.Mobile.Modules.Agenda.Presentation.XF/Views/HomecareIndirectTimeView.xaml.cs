using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Adds or edits an indirect time.
    /// </summary>
    public partial class HomecareIndirectTimeView : RootContentView, IHomecareIndirectTimeView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecareIndirectTimeView()
        {
            InitializeComponent();
        }
    }
}
