using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// A list of homecare patients.
    /// </summary>
    public partial class HomecarePatientSelectionView : RootCollectionView, IHomecarePatientSelectionView
    {
        /// <summary>
        /// Builds the view from its markup.
        /// </summary>
        public HomecarePatientSelectionView()
        {
            InitializeComponent();
        }
    }
}
